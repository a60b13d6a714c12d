/*
 * Adds NewRegPanelCtrl, which fetches this manager in Init, then NewRegPanelView, whose input
 * fields Get and Register read.
 */
using UnityEngine;

public class NewRegPanelManager : MonoBehaviour
{
    public NewRegPanelCtrl NewRegPanelctrl;
    public NewRegPanelView NewRegPanelview;
    public void Init()
    {
        NewRegPanelctrl = gameObject.AddComponent<NewRegPanelCtrl>();
        NewRegPanelctrl.Init();
        NewRegPanelview = gameObject.AddComponent<NewRegPanelView>();
        NewRegPanelview.Init();
    }
}
