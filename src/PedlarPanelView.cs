/*
 * Prepares the pedlar panel: Init fetches the PedlarPanelManager on the same GameObject, FindUI
 * resolves widgets and loads two item prefabs from Resources, and EventBind points the four
 * buttons at methods on the manager's PedlarPanelctrl. Several lookups are relative to an earlier
 * result, so the order of steps inside FindUI matters.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开商贩面板
/// </summary>
///*****************视图层******************
public class PedlarPanelView : MonoBehaviour
{
    public PedlarPanelManager PedlarPanelmanager;
    public Button ON;
    public Text Tips;
    public Text Text;
    public Text Ep;
    public Image Mx;
    public GameObject PedlarItem;         //物品图片预制体
    public GameObject PropItem;           //希望购买的物品预制体
    public GameObject Maox;               //界面2
    public GameObject Content;            //图片容器
    public Button EpBtn;                  //换货按钮  
    public Button PrBtn;                  //领取按钮
    public Button ADBtn;                  //领取按钮
    public Slider Jd;                     //进度条

    public void Init()
    {
        PedlarPanelmanager = gameObject.GetComponent<PedlarPanelManager>();
        FindUI();
        EventBind();
        
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        ON = transform.Find("Bg/ON").GetComponent<Button>();
        Tips = transform.Find("Bg/Back/Tips").GetComponent<Text>();
        Text = transform.Find("Bg/Text").GetComponent<Text>();   
        // Maox, PrBtn, ADBtn and Jd are searched under the Text object found just above, so that
        // line has to run first.
        Maox = Text.transform.Find("Item/Viewport/Content").gameObject;
        PrBtn = Text.transform.Find("LqBtn").GetComponent<Button>();
        ADBtn = Text.transform.Find("ADBtn").GetComponent<Button>();
        Jd = Text.transform.Find("Time").GetComponent<Slider>();
        PropItem = Resources.Load("PropPeItem") as GameObject;

        Mx = transform.Find("Bg/Mx").GetComponent<Image>();
        // Content and EpBtn hang under Mx, and Ep under EpBtn, so each parent is resolved before
        // its children.
        Content = Mx.transform.Find("Content").gameObject;
        EpBtn = Mx.transform.Find("EpBt").GetComponent<Button>();
        Ep = EpBtn.transform.Find("Ep").GetComponent<Text>();  
        this.PedlarItem = Resources.Load("PedlarItem") as GameObject;
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {
        // Each delegate is created from the PedlarPanelctrl instance that exists now; a null
        // manager or controller makes these bindings throw.
        ON.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.Back);
        EpBtn.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.EpBtn);
        PrBtn.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.PrBtn);
        ADBtn.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.ADgo);
    }
  
}
