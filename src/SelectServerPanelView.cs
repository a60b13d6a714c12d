/*
 * Connects the server selection panel to its controller. Init fetches SelectServerPanelManager
 * from this GameObject, and FindUI resolves two buttons and the name text under Bg. EventBind then
 * sends clicks to EnterInto and Select on SelectServerPanelctrl.
 */
using UnityEngine.UI;
using UnityEngine;
public class SelectServerPanelView : MonoBehaviour {
    public SelectServerPanelManager SelectServerPanelmanager;
    public Button EnterIntoBtn, SelectBtn;
    public Text NameText;
    public void Init() {
        SelectServerPanelmanager = gameObject.GetComponent<SelectServerPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI() {
        EnterIntoBtn= transform.Find("Bg/EnterIntoBtn").GetComponent<Button>();
        SelectBtn= transform.Find("Bg/SelectBtn").GetComponent<Button>();
        NameText= transform.Find("Bg/NameText").GetComponent<Text>();
    }
    public void EventBind() {
        EnterIntoBtn.onClick.AddListener(SelectServerPanelmanager.SelectServerPanelctrl.EnterInto);
        SelectBtn.onClick.AddListener(SelectServerPanelmanager.SelectServerPanelctrl.Select);
    }
}
