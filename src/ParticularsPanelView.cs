/*
 * Binds the details panel: Init fetches the ParticularsPanelManager on the same GameObject, FindUI
 * caches the eleven Text labels and the back button under Bg by hierarchy path, and EventBind
 * routes the back button to the manager's ParticularsPanelctrl.Back. The labels are only located
 * here; nothing in this class writes their text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打开详情界面
/// </summary>
///*****************视图层******************

public class ParticularsPanelView : MonoBehaviour
{
    public ParticularsPanelManager ParticularsPanelmanager;
    public Text ClassText;                   //分类
    public Text UseLandText;                 //占地
    public Text LandText;                    //建造土地
    public Text EnvironmentText;             //环境消耗能力
    public Text ProvideText;                 //提供权值
    public Text SanitationText;              //卫生
    public Text SafetyText;                  //安全
    public Text RecreationText;              //娱乐
    public Text ComfortText;                 //舒适
    public Text EvaluateText;                //评价
    public Text UpgradeText;                 //提供消耗能力
    public Button BackBtn;                   //返回按钮

    public void Init()
    {
        // Must run before EventBind, which dereferences ParticularsPanelmanager; a missing manager
        // component would make that call throw.
        ParticularsPanelmanager = gameObject.GetComponent<ParticularsPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        // transform.Find returns null for a path that does not exist, so a renamed child in the
        // panel hierarchy makes GetComponent throw here.
        ClassText = transform.Find("Bg/ClassText").GetComponent<Text>();
        UseLandText = transform.Find("Bg/UseLandText").GetComponent<Text>();
        LandText = transform.Find("Bg/LandText").GetComponent<Text>();
        EnvironmentText = transform.Find("Bg/EnvironmentText").GetComponent<Text>();
        ProvideText = transform.Find("Bg/ProvideText").GetComponent<Text>();
        SanitationText = transform.Find("Bg/SanitationText").GetComponent<Text>();
        SafetyText = transform.Find("Bg/SafetyText").GetComponent<Text>();
        RecreationText = transform.Find("Bg/RecreationText").GetComponent<Text>();
        ComfortText = transform.Find("Bg/ComfortText").GetComponent<Text>();
        EvaluateText = transform.Find("Bg/EvaluateText").GetComponent<Text>();
        UpgradeText = transform.Find("Bg/UpgradeText").GetComponent<Text>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    public void EventBind()
    {
        BackBtn.onClick.AddListener(ParticularsPanelmanager.ParticularsPanelctrl.Back);
    }
}
