/*
 * Sets up the rebuild panel: Init fetches the ReBuildPanelManager, FindUI caches its widgets and
 * loads the RebBuildItem prefab, and EventBind binds three buttons to ReBuildPanelctrl. The
 * ReBuild button gets two listeners, BoReb then RepairOK, and a UnityEvent invokes them in the
 * order they were added.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开重建建筑界面
/// </summary>
///*****************视图层******************
public class ReBuildPanelView : MonoBehaviour
{
    public ReBuildPanelManager ReBuildPanelmanager;
    public Button ReBuild;                    //重修按钮
    public Button AdBuild;                    //重修按钮
    public Button BackBtn;                    //返回按钮
    public GameObject Container;              //建筑   
    public GameObject Item;                   //预制体
    public Text BuildName;                    //名称
    public Text Tips;                         //提示文本
    public Text Title;                        //提示文本
    public Text Gold;                         //提示文本
    public Text Bo;                           //波利
    public Button RTr;                        //拆除按钮
    public Image Icon;

    public void Init()
    {
        ReBuildPanelmanager = gameObject.GetComponent<ReBuildPanelManager>();
        FindUI();
        EventBind();
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        ReBuild = transform.Find("Bg/ReBuild").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        AdBuild = transform.Find("Bg/AdBuild").GetComponent<Button>();
        Title = transform.Find("Bg/Build/Title").GetComponent<Text>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        // Bo is the Text under the ReBuild button, so ReBuild is looked up before it.
        Bo = ReBuild.transform.Find("Bo").GetComponent<Text>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Gold = transform.Find("Bg/Gold").GetComponent<Text>();
        Container = transform.Find("Bg/Container").gameObject;
        BuildName = transform.Find("Bg/BuildName").GetComponent<Text>();
        // Item holds the prefab asset from Resources, not a scene object; it is null if the asset
        // is missing or not a GameObject.
        this.Item= Resources.Load("RebBuildItem") as GameObject;
        RTr = transform.Find("Bg/RTr").GetComponent<Button>();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {
        // Each listener is a delegate on the ReBuildPanelctrl instance that exists now, so that
        // object must be created before Init runs.
        BackBtn.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BackBtn);
        ReBuild.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BoReb);
        AdBuild.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.AdReb);
        // The same button repairs with materials: BoReb does nothing unless Refreshc loaded a
        // landmark, RepairOK nothing unless Refresh loaded a repair.
        ReBuild.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.RepairOK);
  

    }
}
