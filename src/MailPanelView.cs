/*
 * Binds the mail screen's widgets to the controller reached through a MailPanelManager on the same
 * GameObject. Init must run first: it fetches the manager, FindUI then resolves every field by its
 * path under "Bg", and EventBind writes the fixed captions and wires the four buttons to the
 * controller's handlers. The text and image fields are public; this class writes only the title
 * and the three button captions.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 邮件界面
/// </summary>
public class MailPanelView : MonoBehaviour
{
    //=============控制器===============
    public MailPanelManager MailPanelmanager;

    //=======按钮=========
    public Button BackBtn;
    public Text Title;
    public Image HeadIcon;
    public Text MailText;
    public Text Name;
    public Text Text;
    public Text MailGold;
    public Button ON;
    public Button OFF;
    public Button Del;
    //=============初始化=============

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The manager is fetched before EventBind because every listener is taken from its
        // MailPanelctrl, which must be non-null when the delegates are created.
        MailPanelmanager = this.gameObject.GetComponent<MailPanelManager>();
        FindUI();
        EventBind();
    }
    /// <summary>
    /// 查找UI
    /// </summary>
    public void FindUI()
    {

        // transform.Find returns null when a path is missing, so a renamed child makes the
        // following GetComponent call throw and stops Init before EventBind.
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        HeadIcon = transform.Find("Bg/HeadIcon").GetComponent<Image>();

        MailText = transform.Find("Bg/MailText").GetComponent<Text>();
        Text = transform.Find("Bg/Text").GetComponent<Text>();

        ON = transform.Find("Bg/ON").GetComponent<Button>();

        OFF = transform.Find("Bg/OFF").GetComponent<Button>();


        Del = transform.Find("Bg/Del").GetComponent<Button>();

        Name = transform.Find("Bg/Name").GetComponent<Text>();

        MailGold = transform.Find("Bg/Gold").GetComponent<Text>();
    }
    /// <summary>
    /// 绑定ui事件
    /// </summary>
    public void EventBind()
    {
        // Each caption comes from Tools.StrHin by its index, and each button's label is the
        // button's child named "Text".
        Title.text = Tools.StrHin(66);
        ON.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(625);
        OFF.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(577);
        Del.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(626);

        // Each call adds another listener, so running EventBind twice makes one click run the
        // handler twice.
        BackBtn.onClick.AddListener(MailPanelmanager.MailPanelctrl.Back);

        ON.onClick.AddListener(MailPanelmanager.MailPanelctrl.OnMail);

        OFF.onClick.AddListener(MailPanelmanager.MailPanelctrl.OffMail);

        Del.onClick.AddListener(MailPanelmanager.MailPanelctrl.DelMail);
    }
}
