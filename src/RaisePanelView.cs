/*
 * Prepares the cultivation panel: Init fetches the RaisePanelManager, FindUI caches the panel's
 * images, texts and two buttons and fills the Title and button caption with fixed strings from
 * Tools.StrHin, and EventBind sends the back and raise clicks to RaisePanelctrl.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开培育面板
/// </summary>
///*****************视图层******************
public class RaisePanelView : MonoBehaviour
{
    public RaisePanelManager RaisePanelmanager;
    public Image OutP;
    public Image InP;
    public Text Title;
    public Text Name;
    public Text Time;
    public Text OutPNum;
    public Text InPNum;
    public Text Ep;
    public Text RaiseName;
    public Button Raise;
    public Button BackBtn;

    public void Init()
    {
        RaisePanelmanager = gameObject.GetComponent<RaisePanelManager>();
        FindUI();
        EventBind();
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        OutP = transform.Find("Bg/OutP/Image").GetComponent<Image>();
        InP = transform.Find("Bg/InP/Image").GetComponent<Image>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        // Written as soon as Title is found, so this caption is set once during Init and nothing
        // in this class changes it afterwards.
        Title.text = Tools.StrHin(77);
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Time = transform.Find("Bg/Time").GetComponent<Text>();
        Ep = transform.Find("Bg/Ep").GetComponent<Text>();
        Raise = transform.Find("Bg/RaiesBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        // RaiseName is the Text child of the Raise button, so Raise must be resolved before this
        // lookup.
        RaiseName = Raise.transform.Find("Text").GetComponent<Text>();
        RaiseName.text = Tools.StrHin(603);
        // OutPNum and InPNum are the Text siblings of the OutP and InP images, found under their
        // shared parents.
        OutPNum = transform.Find("Bg/OutP/Text").GetComponent<Text>();
        InPNum = transform.Find("Bg/InP/Text").GetComponent<Text>();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {
        BackBtn.onClick.AddListener(RaisePanelmanager.RaisePanelctrl.Back);
        Raise.onClick.AddListener(RaisePanelmanager.RaisePanelctrl.Raise);
    }

}
