/*
 * Sets up the update panel. FindUI finds the enter button and the nested QdText label and fills
 * the label from entry 329 of DataManager's language table. EventBind routes EnterBtn to
 * UpdatePanelctrl.EnterBtn.
 */
using UnityEngine.UI;
using UnityEngine;
public class UpdatePanelView : MonoBehaviour {
    public UpdatePanelManager UpdatePanelmanager;
    //game参数 
    public Button EnterBtn;
    public Text QDText;
    public void Init() {
        UpdatePanelmanager = gameObject.GetComponent<UpdatePanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI() {
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        QDText = transform.Find("Bg/Image/Image/QdText").GetComponent<Text>();
        QDText.text = DataManager._Instance.language[329].StrShow;
    }
    public void EventBind() {
        EnterBtn.onClick.AddListener(UpdatePanelmanager.UpdatePanelctrl.EnterBtn);
    }
}
