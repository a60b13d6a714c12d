/*
 * Connects the WhiteTo panel to its controller. Init gets WhiteToPanelManager, and FindUI resolves
 * the two buttons and the two input fields under Bg. EventBind then sends clicks to Back and
 * EnterBtn on WhiteToPanelctrl.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class WhiteToPanelView : MonoBehaviour
{
    public WhiteToPanelManager WhiteToPanelmanager;
    public Button  BakcBtn, EnterBtn;
    //game参数 
    public InputField InputFieldId, InputFieldNumber;
    public void Init()
    {
        WhiteToPanelmanager = gameObject.GetComponent<WhiteToPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        BakcBtn = transform.Find("Bg/BakcBtn").GetComponent<Button>();//找btn类 
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        // The input fields are only stored here; their text is never read in this class.
        InputFieldId = transform.Find("Bg/InputFieldId").GetComponent<InputField>();
        InputFieldNumber = transform.Find("Bg/InputFieldNumber").GetComponent<InputField>();
    }
   
    public void EventBind()
    {
        BakcBtn.onClick.AddListener(WhiteToPanelmanager.WhiteToPanelctrl.Back);
        EnterBtn.onClick.AddListener(WhiteToPanelmanager.WhiteToPanelctrl.EnterBtn);
    }
}
