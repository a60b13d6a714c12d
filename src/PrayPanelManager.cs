/*
 * Creates the PrayPanelCtrl and PrayPanelView components on this object and calls Init on each,
 * controller first.
 */
using UnityEngine;

public class PrayPanelManager : MonoBehaviour
{
    public PrayPanelCtrl PrayPanelctrl;
    public PrayPanelView PrayPanelview;
    public void Init()
    {
        PrayPanelctrl = gameObject.AddComponent<PrayPanelCtrl>();
        PrayPanelctrl.Init();
        PrayPanelview = gameObject.AddComponent<PrayPanelView>();
        PrayPanelview.Init();
    }
}
