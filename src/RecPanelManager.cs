/*
 * Creates the rec panel's controller and view as components here and calls Init on each in order.
 */
using UnityEngine;

public class RecPanelManager : MonoBehaviour
{
    public RecPanelCtrl RecPanelctrl;
    public RecPanelView RecPanelview;
    public void Init()
    {
        RecPanelctrl = gameObject.AddComponent<RecPanelCtrl>();
        RecPanelctrl.Init();
        RecPanelview = gameObject.AddComponent<RecPanelView>();
        RecPanelview.Init();
    }
}
