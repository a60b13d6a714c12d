/*
 * Creates the NiuPanelCtrl and NiuPanelView components on this object and calls Init on each,
 * controller first.
 */
using UnityEngine;

public class NiuPanelManager : MonoBehaviour
{
    public NiuPanelCtrl NiuPanelctrl;
    public NiuPanelView NiuPanelview;
    public void Init()
    {
        NiuPanelctrl = gameObject.AddComponent<NiuPanelCtrl>();
        NiuPanelctrl.Init();
        NiuPanelview = gameObject.AddComponent<NiuPanelView>();
        NiuPanelview.Init();
    }
}
