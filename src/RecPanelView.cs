/*
 * Sets up the collection panel: Init fetches the RecPanelManager, FindUI caches its widgets,
 * writes fixed captions from Tools.StrHin into the collect button, title and tips, and loads the
 * RecItem prefab, and EventBind sends the back and collect clicks to RecPanelctrl.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开征收面板
/// </summary>
///*****************视图层******************
public class RecPanelView : MonoBehaviour
{
    public RecPanelManager RecPanelmanager;
    public Text Title;
    public GameObject Work;      //税务人员预制体
    public GameObject Prop;      //道具预制体
    public Button BackBtn;       //返回按钮
    public Button RecBtn;        //征收按钮
    public Text Tips;            //提示文本
    public Text PGold;           //提示文本
    public Text Name;            //名称
    public Text Gold;            //金币

    public void Init()
    {
        RecPanelmanager = gameObject.GetComponent<RecPanelManager>();
        FindUI();
        EventBind();
     }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        RecBtn = transform.Find("Bg/RecBtn").GetComponent<Button>();
        // The button caption and the Title below both use id 93, so they show the same string.
        RecBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(93);
        // Work is an existing child object under Bg, found in the scene hierarchy, while Prop is a
        // prefab asset loaded from Resources.
        Work = transform.Find("Bg/Work").gameObject;
        this.Prop= Resources.Load("RecItem") as GameObject;
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Title.text = Tools.StrHin(93);
        Tips = transform.Find("Bg/Image/Tips").GetComponent<Text>();
        Tips.text = Tools.StrHin(751);
        PGold = transform.Find("Bg/Image/PGold").GetComponent<Text>();
        Name = transform.Find("Bg/Image/Name").GetComponent<Text>();
        Gold = transform.Find("Bg/Gold").GetComponent<Text>();
   }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {
        BackBtn.onClick.AddListener(RecPanelmanager.RecPanelctrl.Back);
        RecBtn.onClick.AddListener(RecPanelmanager.RecPanelctrl.RecNpc);
    }
}
