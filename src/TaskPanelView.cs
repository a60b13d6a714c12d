/*
 * Binds the task panel. Init gets TaskPanelManager, and FindUI resolves two buttons and two texts
 * under Bg. EventBind sends BackBtn to Back and OBtn to TakeTask, and only after that does
 * TaskPanelctrl.Refresh run.
 */
using UnityEngine.UI;
using UnityEngine;
public class TaskPanelView : MonoBehaviour {
    public TaskPanelManager TaskPanelmanager;
    public Button BackBtn,OBtn;
    //game参数 
    public Text ShowTips,PropTips;
    public void Init() {
        TaskPanelmanager = gameObject.GetComponent<TaskPanelManager>();
        FindUI();
        EventBind();
        TaskPanelmanager.TaskPanelctrl.Refresh();
    }
    public void FindUI() {
        BackBtn= transform.Find("Bg/BackBtn").GetComponent<Button>();
        OBtn= transform.Find("Bg/OBtn").GetComponent<Button>();
        ShowTips= transform.Find("Bg/ShowTips").GetComponent<Text>();
        PropTips = transform.Find("Bg/PropTips").GetComponent<Text>();
    }
    public void EventBind() {
        BackBtn.onClick.AddListener(TaskPanelmanager.TaskPanelctrl.Back);
        OBtn.onClick.AddListener(TaskPanelmanager.TaskPanelctrl.TakeTask);
    }
}
