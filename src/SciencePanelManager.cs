/*
 * Sets up the science panel: the controller is added and initialized, then the view the same way.
 */
using UnityEngine;

public class SciencePanelManager : MonoBehaviour
{
    public SciencePanelCtrl SciencePanelctrl;
    public SciencePanelView SciencePanelview;
    public void Init()
    {
        SciencePanelctrl = gameObject.AddComponent<SciencePanelCtrl>();
        SciencePanelctrl.Init();
        SciencePanelview = gameObject.AddComponent<SciencePanelView>();
        SciencePanelview.Init();
    }
}
