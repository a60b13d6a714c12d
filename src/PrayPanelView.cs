/*
 * Sets up the prayer panel: Init takes the PrayPanelManager on the same GameObject, FindUI caches
 * buttons, texts and images under Bg and loads the ShowItem prefab into Item, and EventBind sends
 * the back, BoBtn and AdBtn clicks to PrayPanelctrl.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开祈祷界面
/// </summary>
///*****************视图层******************
public class PrayPanelView : MonoBehaviour
{
    public PrayPanelManager  PrayPanelmanager;
    public Button BackBtn;
    public Button BoBtn;
    public Button AdBtn;
    public Text Title;
    public Image Gods;
    public Text BoT;
    public Text Name;
    public Image Icon;
    public GameObject PF;
    public GameObject Item;


    public void Init()
    {
        PrayPanelmanager = gameObject.GetComponent<PrayPanelManager>();
        FindUI();
        EventBind();
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        BoBtn = transform.Find("Bg/BoBtn").GetComponent<Button>();
        AdBtn = transform.Find("Bg/AdBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Gods = transform.Find("Bg/Image/Gods").GetComponent<Image>();
        // BoT is the Text child of BoBtn, so BoBtn must be found before this line.
        BoT = BoBtn.transform.Find("Text").GetComponent<Text>();
        Name = transform.Find("Bg/Image/Name").GetComponent<Text>();
        this.Icon = transform.Find("Bg/Image/Icon").GetComponent<Image>();
        // PF is the Content object inside the Item scroll view in the hierarchy, distinct from the
        // Item field, which holds the loaded prefab asset.
        PF = transform.Find("Bg/Image/Item/Viewport/Content").gameObject;
        this.Item= Resources.Load("ShowItem") as GameObject;

    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.Back);
        BoBtn.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.BoGo);
        AdBtn.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.AdGo);
    }

}
