/*
 * Adds the avatar picker's controller and view; the controller's Refresh reads the view, so it
 * works only after Init has run.
 */
using UnityEngine;

public class HeadPanelManager : MonoBehaviour
{
    public HeadPanelCtrl HeadPanelctrl;
    public HeadPanelView HeadPanelview;
    public void Init()
    {
        HeadPanelctrl = gameObject.AddComponent<HeadPanelCtrl>();
        HeadPanelctrl.Init();
        HeadPanelview = gameObject.AddComponent<HeadPanelView>();
        HeadPanelview.Init();
    }
}
