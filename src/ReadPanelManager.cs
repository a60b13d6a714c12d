/*
 * Adds and initializes the read panel's controller, then its view, on this object.
 */
using UnityEngine;

public class ReadPanelManager : MonoBehaviour
{
    public ReadPanelCtrl ReadPanelctrl;
    public ReadPanelView ReadPanelview;
    /// <summary>
    /// Calling this again adds second copies.
    /// </summary>
    public void Init()
    {
        ReadPanelctrl = gameObject.AddComponent<ReadPanelCtrl>();
        ReadPanelctrl.Init();
        ReadPanelview = gameObject.AddComponent<ReadPanelView>();
        ReadPanelview.Init();
    }
}
