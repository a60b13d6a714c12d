/*
 * Attaches the task panel's controller and view to this GameObject and initializes them in that
 * order.
 */
using UnityEngine;

public class TaskPanelManager : MonoBehaviour
{
    public TaskPanelCtrl TaskPanelctrl;
    public TaskPanelView TaskPanelview;
    public void Init()
    {
        TaskPanelctrl = gameObject.AddComponent<TaskPanelCtrl>();
        TaskPanelctrl.Init();
        TaskPanelview = gameObject.AddComponent<TaskPanelView>();
        TaskPanelview.Init();
    }
}
