/*
 * Sets up a registration form with phone, code, password and confirm-password inputs, an agreement
 * toggle and three buttons. Init resolves them under "Bg", binds the back, GainBtn and RegisterBtn
 * buttons to NewRegPanelctrl's Back, Get and Register, then sets the title. The inputs and the
 * toggle get no listeners here and are only exposed as public fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewRegPanelView : MonoBehaviour
{
    //============控制器============
    public NewRegPanelManager NewRegPanelmanager;
    //============UI界面===========
    public Button BackBtn;
    public Button GainBtn;
    public InputField CellphoneInput;
    public InputField VerifyInput;
    public InputField PasswordInput;
    public InputField EnterPasswordInput;
    public Toggle AgreementToggle;
    public Button RegisterBtn;

    //声明
    public Text Title;
    //============Unity中Api生命周期===========
    public void Init()
    {
        NewRegPanelmanager = this.gameObject.GetComponent<NewRegPanelManager>();
        FindUI();
        EventBind();
        // Title is set last, once FindUI has assigned it from "Bg/Image/Text".
        Title.text = Tools.StrHin(611);
    }
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        GainBtn = transform.Find("Bg/GainBtn").GetComponent<Button>();
        RegisterBtn= transform.Find("Bg/RegisterBtn").GetComponent<Button>();
        CellphoneInput = transform.Find("Bg/CellphoneInput").GetComponent<InputField>();
        VerifyInput = transform.Find("Bg/VerifyInput").GetComponent<InputField>();
        PasswordInput = transform.Find("Bg/PasswordInput").GetComponent<InputField>();
        EnterPasswordInput = transform.Find("Bg/EnterPasswordInput").GetComponent<InputField>();
        AgreementToggle = transform.Find("Bg/AgreementToggle").GetComponent<Toggle>();
        Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
    }
    public void EventBind()
    {
        // The listeners are created from NewRegPanelctrl at this point, so it must already be set
        // on the manager.
        BackBtn.onClick.AddListener(NewRegPanelmanager.NewRegPanelctrl.Back);
        GainBtn.onClick.AddListener(NewRegPanelmanager.NewRegPanelctrl.Get);
        RegisterBtn.onClick.AddListener(NewRegPanelmanager.NewRegPanelctrl.Register);
    }
}
