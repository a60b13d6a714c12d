/*
 * Sets up the favorability panel: Init attaches a new controller and view to this object and runs
 * each one's own Init, controller first.
 */
using UnityEngine;

public class FavorabilityPanelManager : MonoBehaviour
{
    public FavorabilityPanelCtrl FavorabilityPanelctrl;
    public FavorabilityPanelView FavorabilityPanelview;
    public void Init()
    {
        FavorabilityPanelctrl = gameObject.AddComponent<FavorabilityPanelCtrl>();
        FavorabilityPanelctrl.Init();
        FavorabilityPanelview = gameObject.AddComponent<FavorabilityPanelView>();
        FavorabilityPanelview.Init();
    }
}
