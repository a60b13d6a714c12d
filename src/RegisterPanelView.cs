/*
 * Prepares the account login panel: Init fetches the RegisterPanelManager, FindUI caches the four
 * buttons and two input fields, and EventBind routes their clicks to RegisterPanelctrl. Init then
 * fills the input placeholders and three button captions from Tools.StrHin.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打开注册账号
/// </summary>
///*****************视图层******************

public class RegisterPanelView : MonoBehaviour
{
    public RegisterPanelManager RegisterPanelmanager;
    public Button NewRegBtn;                //新账号登录按钮
    public Button TouristBtn;               //游客身份登录按钮
    public InputField AccountInput;         //账号输入框
    public InputField PasswordInput;        //密码输入框
    public Button FindBtn;                  //找回密码按钮
    public Button RegisterBtn;              //注册新账号按钮

    public void Init()
    {
        RegisterPanelmanager = gameObject.GetComponent<RegisterPanelManager>();
        FindUI();
        EventBind();
        // These writes come after FindUI because they dereference the fields it fills; each
        // targets the Placeholder child of the InputField, which shows only while the field is
        // empty.
        AccountInput.transform.Find("Placeholder").GetComponent<Text>().text = Tools.StrHin(547);
        PasswordInput.transform.Find("Placeholder").GetComponent<Text>().text = Tools.StrHin(548);
        FindBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(643);
        RegisterBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(75);
        NewRegBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(642);
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        TouristBtn = transform.Find("Bg/TouristBtn").GetComponent<Button>();
        NewRegBtn = transform.Find("Bg/NewRegBtn").GetComponent<Button>();
        FindBtn = transform.Find("Bg/FindBtn").GetComponent<Button>();
        RegisterBtn = transform.Find("Bg/RegisterBtn").GetComponent<Button>();
        // AccountInput and PasswordInput must be found here before Init writes their placeholder
        // text.
        AccountInput = transform.Find("Bg/AccountInput").GetComponent<InputField>();
        PasswordInput = transform.Find("Bg/PasswordInput").GetComponent<InputField>();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {
        // The tourist button calls Enter, while the captioned buttons call NewReg, Find and
        // Register; TouristBtn's caption is not set in this class.
        TouristBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.Enter); 
        NewRegBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.NewReg);
        FindBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.Find);
        RegisterBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.Register);
    }
}
