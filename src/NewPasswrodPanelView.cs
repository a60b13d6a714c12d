/*
 * Sets up a password form: Init fetches the manager, finds two input fields, the confirm button
 * and three labels, binds the button to NewPasswrodPanelctrl.Enter, and then fills every caption
 * and hint from Tools.StrHin by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewPasswrodPanelView : MonoBehaviour
{

    //============控制器============
    public NewPasswrodPanelManager NewPasswrodPanelmanager;
    //============UI界面===========
    public Button EnterBtn;
    public InputField NewPasswordInput;
    public InputField EnterPasswordInput;
    public Text Title;
    public Text Pass;
    public Text PassT;
    //============Unity中Api生命周期===========
    public void Init()
    {
        NewPasswrodPanelmanager = this.gameObject.GetComponent<NewPasswrodPanelManager>();
        FindUI();
        EventBind();
        // The captions are written only after FindUI, because they go through the fields it
        // assigns.
        Title.text = Tools.StrHin(653);
        Pass.text = Tools.StrHin(654);
        PassT.text = Tools.StrHin(655);
        // Each input's hint is its child named "Placeholder" and the button's label its child
        // "Text"; a missing child makes Find return null and the GetComponent call throw.
        NewPasswordInput.transform.Find("Placeholder").GetComponent<Text>().text=Tools.StrHin(548);
        EnterPasswordInput.transform.Find("Placeholder").GetComponent<Text>().text=Tools.StrHin(656);
        EnterBtn.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(603);
    }
    public void FindUI()
    {
        NewPasswordInput = transform.Find("Bg/NewPasswordInput").GetComponent<InputField>();
        EnterPasswordInput = transform.Find("Bg/EnterPasswordInput").GetComponent<InputField>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
        Pass = transform.Find("Bg/Pass").GetComponent<Text>();
        PassT = transform.Find("Bg/PassT").GetComponent<Text>();
    }
    public void EventBind()
    {
        EnterBtn.onClick.AddListener(NewPasswrodPanelmanager.NewPasswrodPanelctrl.Enter);
    }
}
