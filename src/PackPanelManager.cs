/*
 * Creates the PackPanelCtrl and PackPanelView components on this object and calls Init on each,
 * controller first.
 */
using UnityEngine;

public class PackPanelManager : MonoBehaviour
{
    public PackPanelCtrl PackPanelctrl;
    public PackPanelView PackPanelview;
    public void Init()
    {
        PackPanelctrl = gameObject.AddComponent<PackPanelCtrl>();
        PackPanelctrl.Init();
        PackPanelview = gameObject.AddComponent<PackPanelView>();
        PackPanelview.Init();
    }
}
