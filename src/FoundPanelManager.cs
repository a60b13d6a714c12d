/*
 * Builds the found panel at runtime: Init adds its controller and view as components here, and
 * sets each one up right away.
 */
using UnityEngine;

public class FoundPanelManager : MonoBehaviour
{
    public FoundPanelCtrl FoundPanelctrl;
    public FoundPanelView FoundPanelview;
    public void Init()
    {
        FoundPanelctrl = gameObject.AddComponent<FoundPanelCtrl>();
        FoundPanelctrl.Init();
        FoundPanelview = gameObject.AddComponent<FoundPanelView>();
        FoundPanelview.Init();
    }
}
