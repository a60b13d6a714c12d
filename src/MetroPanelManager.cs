/*
 * Adds MetroPanelCtrl, which fetches this manager in Init, then MetroPanelView, whose Content and
 * ZhanDian the controller's Refresh uses.
 */
using UnityEngine;

public class MetroPanelManager : MonoBehaviour
{
    public MetroPanelCtrl MetroPanelctrl;
    public MetroPanelView MetroPanelview;
    public void Init()
    {
        MetroPanelctrl = gameObject.AddComponent<MetroPanelCtrl>();
        MetroPanelctrl.Init();
        MetroPanelview = gameObject.AddComponent<MetroPanelView>();
        MetroPanelview.Init();
    }
}
