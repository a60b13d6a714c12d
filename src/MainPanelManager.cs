/*
 * Creates the main panel's controller and view components on this object and initialises each,
 * controller first.
 */
using UnityEngine;

public class MainPanelManager : MonoBehaviour
{
    public MainPanelCtrl MainPanelctrl;
    public MainPanelView MainPanelview;
    public void Init()
    {
        MainPanelctrl = gameObject.AddComponent<MainPanelCtrl>();
        MainPanelctrl.Init();
        MainPanelview = gameObject.AddComponent<MainPanelView>();
        MainPanelview.Init();
    }
}
