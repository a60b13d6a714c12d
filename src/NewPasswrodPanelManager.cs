/*
 * Creates NewPasswrodPanelCtrl, which looks this manager up in Init, then NewPasswrodPanelView,
 * whose two input fields Enter compares.
 */
using UnityEngine;

public class NewPasswrodPanelManager : MonoBehaviour
{
    public NewPasswrodPanelCtrl NewPasswrodPanelctrl;
    public NewPasswrodPanelView NewPasswrodPanelview;
    public void Init()
    {
        NewPasswrodPanelctrl = gameObject.AddComponent<NewPasswrodPanelCtrl>();
        NewPasswrodPanelctrl.Init();
        NewPasswrodPanelview = gameObject.AddComponent<NewPasswrodPanelView>();
        NewPasswrodPanelview.Init();
    }
}
