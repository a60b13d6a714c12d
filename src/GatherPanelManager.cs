/*
 * Init gives this object a fresh gather panel controller and view; each call adds new components
 * rather than reusing old ones.
 */
using UnityEngine;

public class GatherPanelManager : MonoBehaviour
{
    public GatherPanelCtrl GatherPanelctrl;
    public GatherPanelView GatherPanelview;
    public void Init()
    {
        GatherPanelctrl = gameObject.AddComponent<GatherPanelCtrl>();
        GatherPanelctrl.Init();
        GatherPanelview = gameObject.AddComponent<GatherPanelView>();
        GatherPanelview.Init();
    }
}
