/*
 * Sets up the study panel: its controller and view are added here and each has Init called.
 */
using UnityEngine;

public class StudyPanelManager : MonoBehaviour
{
    public StudyPanelCtrl StudyPanelctrl;
    public StudyPanelView StudyPanelview;
    public void Init()
    {
        StudyPanelctrl = gameObject.AddComponent<StudyPanelCtrl>();
        StudyPanelctrl.Init();
        StudyPanelview = gameObject.AddComponent<StudyPanelView>();
        StudyPanelview.Init();
    }
}
