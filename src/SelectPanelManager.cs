/*
 * Attaches the select panel's controller and view to this object and runs their Init methods,
 * controller first.
 */
using UnityEngine;

public class SelectPanelManager : MonoBehaviour
{
    public SelectPanelCtrl SelectPanelctrl;
    public SelectPanelView SelectPanelview;
    public void Init()
    {
        SelectPanelctrl = gameObject.AddComponent<SelectPanelCtrl>();
        SelectPanelctrl.Init();
        SelectPanelview = gameObject.AddComponent<SelectPanelView>();
        SelectPanelview.Init();
    }
}
