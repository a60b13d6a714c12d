/*
 * Creates the ParticularsPanelCtrl and ParticularsPanelView components on this object and calls
 * Init on each of them, the controller before the view.
 */
using UnityEngine;

public class ParticularsPanelManager : MonoBehaviour
{
    public ParticularsPanelCtrl ParticularsPanelctrl;
    public ParticularsPanelView ParticularsPanelview;
    public void Init()
    {
        ParticularsPanelctrl = gameObject.AddComponent<ParticularsPanelCtrl>();
        ParticularsPanelctrl.Init();
        ParticularsPanelview = gameObject.AddComponent<ParticularsPanelView>();
        ParticularsPanelview.Init();
    }
}
