/*
 * Sets up a form with phone and verification-code inputs, a send button and a next-step button.
 * Init first caches the controls and binds all three buttons to the manager's controller. It then
 * fills every label, placeholder and button caption with text that Tools.StrHin returns for TipLan
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindPanelView : MonoBehaviour
{
    public FindPanelManager FindPanelmanager;

    public Button BackBtn;

    public Button NextStepBtn;

    public Button Send;

    public InputField CellphoneInput;

    public InputField VerificationCodeInput;

    public Text Title;
    public Text Name;
    public Text Acc;
    public Text Pass;


    public void Init(){
        FindPanelmanager = gameObject.GetComponent<FindPanelManager>();
        FindUI();
        EventBind();

        // These assignments must follow FindUI, since they write through the fields it sets.
        Title.text = Tools.StrHin(TipLan.z643);
        Name.text = Tools.StrHin(TipLan.z611);
        Acc.text = Tools.StrHin(TipLan.z644);
        Pass.text = Tools.StrHin(TipLan.z645);
        // Placeholder and caption texts are found by child name each time rather than cached. The
        // inputs therefore need a child named Placeholder, and the buttons a child named Text.
        CellphoneInput.transform.Find("Placeholder").GetComponent<Text>().text = Tools.StrHin(TipLan.z646);
        VerificationCodeInput.transform.Find("Placeholder").GetComponent<Text>().text = Tools.StrHin(TipLan.z647);

            Send.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(TipLan.z648);
        BackBtn.transform.Find("Text").GetComponent<Text>().text =Tools.StrHin(TipLan.z651);
        NextStepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(TipLan.z652);

}


    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        NextStepBtn = transform.Find("Bg/NextStepBtn").GetComponent<Button>();

        Send = transform.Find("Bg/Send").GetComponent<Button>();

        CellphoneInput = transform.Find("Bg/CellphoneInput").GetComponent<InputField>();

        VerificationCodeInput = transform.Find("Bg/VerificationCodeInput").GetComponent<InputField>();

        // Title is read from Bg/Back/Text, which is a different node from the back button at
        // Bg/BackBtn.
        Title = transform.Find("Bg/Back/Text").GetComponent<Text>();
        Name = transform.Find("Bg/Image/Text").GetComponent<Text>();
        Acc= transform.Find("Bg/Acc").GetComponent<Text>();
        Pass = transform.Find("Bg/Pass").GetComponent<Text>();
    }

    public void EventBind()
    {
        // Each listener binds to the controller instance current at this call.
        BackBtn.onClick.AddListener(FindPanelmanager.FindPanelctrl.Back);

        Send.onClick.AddListener(FindPanelmanager.FindPanelctrl.Send);

        NextStepBtn.onClick.AddListener(FindPanelmanager.FindPanelctrl.NextStep);
    }
}
