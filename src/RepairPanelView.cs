/*
 * Binds the repair panel's UI to its controller. Init fetches the RepairPanelManager on the same
 * GameObject, and FindUI resolves each widget by path under this transform and loads two prefabs
 * from Resources. EventBind then routes the four buttons to the manager's RepairPanelctrl. The
 * order matters, because EventBind reads both the manager and the button fields that the first two
 * steps fill.
 */
using UnityEngine.UI;
using UnityEngine;
public class RepairPanelView : MonoBehaviour {
    public RepairPanelManager RepairPanelmanager;
    public Button BackBtn;
    public Button SelectBtn;
    public Button RepairBtn;
    //game参数 
    public Text NameText, NowDp, Tips;
    public Image CountDown, JD, Artifact;
    public GameObject DesObj;
    public Button ReturnBtn;
    public GameObject Content;
    public GameObject Grid;
    public GameObject RepairItem;
    /// <summary>
    /// Init must run before any field here is used, since no Unity callback in this class calls it.
    /// </summary>
    public void Init() {
        RepairPanelmanager = gameObject.GetComponent<RepairPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI() {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        SelectBtn = transform.Find("Bg/SelectBtn").GetComponent<Button>();
        RepairBtn = transform.Find("Bg/RepairBtn").GetComponent<Button>();
        NameText = transform.Find("Bg/NameText").GetComponent<Text>();
        NowDp = transform.Find("Bg/NowDp").GetComponent<Text>();
        Tips= transform.Find("Bg/Tips").GetComponent<Text>();
        CountDown = transform.Find("Bg/CountDown").GetComponent<Image>();
        JD = transform.Find("Bg/JD").GetComponent<Image>();
        Artifact= transform.Find("Bg/Artifact").GetComponent<Image>();
        DesObj = transform.Find("Bg/DesObj").gameObject;
        // ReturnBtn and Content are searched under DesObj, so DesObj has to be found first.
        ReturnBtn = DesObj.transform.Find("ReturnBtn").GetComponent<Button>();
        Content = DesObj.transform.Find("Scroll View/Viewport/Content").gameObject;
        Grid = Resources.Load("Grid") as GameObject;
        RepairItem= Resources.Load("RepairItem") as GameObject;
        
    }
    public void EventBind() {
        BackBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.Back);
        ReturnBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.BackTwo);
        SelectBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.Refresh);
        RepairBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.Repair);
    }
}
