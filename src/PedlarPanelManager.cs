/*
 * Creates the PedlarPanelCtrl and PedlarPanelView components on this object and calls Init on
 * each, the controller before the view.
 */
using UnityEngine;

public class PedlarPanelManager : MonoBehaviour
{
    public PedlarPanelCtrl PedlarPanelctrl;
    public PedlarPanelView PedlarPanelview;
    public void Init()
    {
        PedlarPanelctrl = gameObject.AddComponent<PedlarPanelCtrl>();
        PedlarPanelctrl.Init();
        PedlarPanelview = gameObject.AddComponent<PedlarPanelView>();
        PedlarPanelview.Init();
    }
}
