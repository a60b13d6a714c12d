/*
 * Attaches the prop show panel's controller and view to this object and initializes each as soon
 * as it is added.
 */
using UnityEngine;

public class PropShowPanelManager : MonoBehaviour
{
    public PropShowPanelCtrl PropShowPanelctrl;
    public PropShowPanelView PropShowPanelview;
    public void Init()
    {
        PropShowPanelctrl = gameObject.AddComponent<PropShowPanelCtrl>();
        PropShowPanelctrl.Init();
        PropShowPanelview = gameObject.AddComponent<PropShowPanelView>();
        PropShowPanelview.Init();
    }
}
