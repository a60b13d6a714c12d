/*
 * Adds this panel's controller component to the GameObject and then its view component, calling
 * Init on each right after adding it.
 */
using UnityEngine;

public class WhiteToPanelManager : MonoBehaviour
{
    public WhiteToPanelCtrl WhiteToPanelctrl;
    public WhiteToPanelView WhiteToPanelview;
    public void Init()
    {
        WhiteToPanelctrl = gameObject.AddComponent<WhiteToPanelCtrl>();
        WhiteToPanelctrl.Init();
        WhiteToPanelview = gameObject.AddComponent<WhiteToPanelView>();
        WhiteToPanelview.Init();
    }
}
