/*
 * Init adds the guide controller, whose own Init finds this manager on the same object, then adds
 * and initialises the view.
 */
using UnityEngine;

public class GuidePanelManager : MonoBehaviour
{
    public GuidePanelCtrl GuidePanelctrl;
    public GuidePanelView GuidePanelview;
    public void Init()
    {
        GuidePanelctrl = gameObject.AddComponent<GuidePanelCtrl>();
        GuidePanelctrl.Init();
        GuidePanelview = gameObject.AddComponent<GuidePanelView>();
        GuidePanelview.Init();
    }
}
