/*
 * Builds the raise panel by adding a controller, then a view, to this object and running each
 * one's Init.
 */
using UnityEngine;

public class RaisePanelManager : MonoBehaviour
{
    public RaisePanelCtrl RaisePanelctrl;
    public RaisePanelView RaisePanelview;
    public void Init()
    {
        RaisePanelctrl = gameObject.AddComponent<RaisePanelCtrl>();
        RaisePanelctrl.Init();
        RaisePanelview = gameObject.AddComponent<RaisePanelView>();
        RaisePanelview.Init();
    }
}
