/*
 * Builds the server selection panel from a controller and a view added to this object.
 */
using UnityEngine;

public class SelectServerPanelManager : MonoBehaviour
{
    public SelectServerPanelCtrl SelectServerPanelctrl;
    public SelectServerPanelView SelectServerPanelview;
    /// <summary>
    /// Each call attaches a new pair.
    /// </summary>
    public void Init()
    {
        SelectServerPanelctrl = gameObject.AddComponent<SelectServerPanelCtrl>();
        SelectServerPanelctrl.Init();
        SelectServerPanelview = gameObject.AddComponent<SelectServerPanelView>();
        SelectServerPanelview.Init();
    }
}
