/*
 * Adds the repair panel's controller and view components here; the controller's Init runs before
 * the view exists.
 */
using UnityEngine;

public class RepairPanelManager : MonoBehaviour
{
    public RepairPanelCtrl RepairPanelctrl;
    public RepairPanelView RepairPanelview;
    public void Init()
    {
        RepairPanelctrl = gameObject.AddComponent<RepairPanelCtrl>();
        RepairPanelctrl.Init();
        RepairPanelview = gameObject.AddComponent<RepairPanelView>();
        RepairPanelview.Init();
    }
}
