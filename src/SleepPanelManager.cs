/*
 * Creates the sleep panel's controller and then its view on this object, initializing each before
 * the next.
 */
using UnityEngine;

public class SleepPanelManager : MonoBehaviour
{
    public SleepPanelCtrl SleepPanelctrl;
    public SleepPanelView SleepPanelview;
    public void Init()
    {
        SleepPanelctrl = gameObject.AddComponent<SleepPanelCtrl>();
        SleepPanelctrl.Init();
        SleepPanelview = gameObject.AddComponent<SleepPanelView>();
        SleepPanelview.Init();
    }
}
