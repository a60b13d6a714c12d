/*
 * Sets up the diary panel by adding its controller and view to this GameObject and initializing
 * each, controller first.
 */
using UnityEngine;
//日记
public class DiaryPanelManager : MonoBehaviour
{
    public DiaryPanelCtrl DiaryPanelctrl;
    public DiaryPanelView DiaryPanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        DiaryPanelctrl = gameObject.AddComponent<DiaryPanelCtrl>();
        DiaryPanelctrl.Init();
        DiaryPanelview = gameObject.AddComponent<DiaryPanelView>();
        DiaryPanelview.Init();
    }
}
