/*
 * Adds this panel's controller component and then its view component to the GameObject, calling
 * Init on each right after adding it.
 */
using UnityEngine;

public class WMapPanelManager : MonoBehaviour
{
    public WMapPanelCtrl WMapPanelctrl;
    public WMapPanelView WMapPanelview;
    public void Init()
    {
        WMapPanelctrl = gameObject.AddComponent<WMapPanelCtrl>();
        WMapPanelctrl.Init();
        WMapPanelview = gameObject.AddComponent<WMapPanelView>();
        WMapPanelview.Init();
    }
}
