/*
 * Wires the main screen: Init fetches the MainPanelManager on the same GameObject, resolves every
 * widget by its path under "Bg", binds twelve buttons to handlers on MainPanelctrl, and then calls
 * the controller's ShowEp, OpBo and BuBo. Those three calls come last, so any field the controller
 * reads is already assigned when they run. Several widgets are found relative to a button found
 * earlier, so the lookup order in FindUI matters. The sliders, texts, containers and the loaded
 * DdItem prefab are public; this class itself writes only the QDText caption.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 策划移交所要界面
/// </summary>
public class MainPanelView : MonoBehaviour
{
    //============控制器============
    public MainPanelManager MainPanelmanager;
    //=========按钮菜单=========
    public Button SetBtn;
    public Button BuBtn;
    public Button OpBtn;
    public Image OpIcon;
    public Button TaiBtn;
    public Button PacBtn;
    public Button EquBtn;
    public Button PlaBtn;
    public Button ProBtn;
    public Button DABtn;
    public Button SleBtn;
    public Button Lmap;
    public Button Rmap;
    public Text Lmn;
    public Text Rmn;

    public Image ObjBtnBox;
    public Slider Rp;
    public Slider Ep;
    public Text EpMax;
    public Text EpNum;
    public GameObject Shouz;
    public GameObject MailBtn;
    public Text QDText;

    public Text Bo;
    public RectTransform BoBg;
    public Text BuBo;

    public GameObject Zy;

    public Image Bhd;
    public Image Mxd;

    public GameObject Dd;
    public GameObject DdItem;
    public GameObject Xing;
    //============Unity中Api生命周期===========
    public void Init()
    {
        MainPanelmanager = this.gameObject.GetComponent<MainPanelManager>();
        FindUI();
        EventBind();
        // These run after FindUI and EventBind, so the found references and the button listeners
        // are already in place.
        MainPanelmanager.MainPanelctrl.ShowEp();
        MainPanelmanager.MainPanelctrl.OpBo();
        MainPanelmanager.MainPanelctrl.BuBo();
    }

    //===========Ui相关函数============

    /// <summary>
    /// 查找菜单的ui
    /// </summary>
    public void FindUI()
    {
        ObjBtnBox = transform.Find("Bg/ObjBtnBox").GetComponent<Image>();
        SetBtn = transform.Find("Bg/SetBtn").GetComponent<Button>();
        BuBtn = transform.Find("Bg/Bu").GetComponent<Button>();

        OpBtn = transform.Find("Bg/Op").GetComponent<Button>();
        // OpIcon is looked up under OpBtn's own transform, so OpBtn must be assigned first; Mxd,
        // Bhd and BuBo below depend on ProBtn and BuBtn in the same way.
        OpIcon = OpBtn.transform.Find("Icon").GetComponent<Image>();

        TaiBtn = transform.Find("Bg/Tai").GetComponent<Button>();

        PacBtn = transform.Find("Bg/Pac").GetComponent<Button>();
        EquBtn = transform.Find("Bg/Equ").GetComponent<Button>();

        PlaBtn = transform.Find("Bg/PlayerBtn").GetComponent<Button>();
        ProBtn = transform.Find("Bg/Pro").GetComponent<Button>();
        DABtn = transform.Find("Bg/DA").GetComponent<Button>();
        SleBtn = transform.Find("Bg/Sle").GetComponent<Button>();
        Mxd = ProBtn.transform.Find("Ps").GetComponent<Image>();
        Bhd = BuBtn.transform.Find("Ps").GetComponent<Image>();

        BuBo = BuBtn.transform.Find("Bo").GetComponent<Text>();

        // BoBg is the parent object of the Bo text ("Bg/Gbg/Bg"), so both fields point into the
        // same box.
        Bo = transform.Find("Bg/Gbg/Bg/Bo").GetComponent<Text>();
        BoBg = transform.Find("Bg/Gbg/Bg").GetComponent<RectTransform>();

        // EpMax, EpNum and Rp live under the player button, while Ep is a separate slider directly
        // under "Bg".
        EpMax = transform.Find("Bg/PlayerBtn/EpMax").GetComponent<Text>();
        EpNum = transform.Find("Bg/PlayerBtn/EpNum").GetComponent<Text>();
        Ep = transform.Find("Bg/Ep").GetComponent<Slider>();
        Rp = transform.Find("Bg/PlayerBtn/Rp").GetComponent<Slider>();

        // The map buttons are the "Btn" children, while Lmn and Rmn take the Text component on the
        // parent "Bg/Lmap" and "Bg/Rmap" objects themselves.
        Lmap = transform.Find("Bg/Lmap/Btn").GetComponent<Button>();
        Rmap = transform.Find("Bg/Rmap/Btn").GetComponent<Button>();

        Lmn = transform.Find("Bg/Lmap").GetComponent<Text>();
        Rmn = transform.Find("Bg/Rmap").GetComponent<Text>();

        QDText = transform.Find("Bg/QDText").GetComponent<Text>();
        // QDText is filled here rather than in EventBind, from entry 328 of DataManager's language
        // table, so that table must already hold the entry when Init runs.
        QDText.text= DataManager._Instance.language[328].StrShow;

        Shouz = transform.Find("Bg/Shouz").gameObject;

        Zy=transform.Find("Bg/Zy").gameObject;

        Dd = transform.Find("Bg/Ddb").gameObject;
        // Resources.Load gives null when no GameObject named "DdItem" is in a Resources folder;
        // the prefab is only loaded here, not instantiated.
        DdItem= Resources.Load("DdItem")as GameObject;
        Xing = transform.Find("Bg/Xing").gameObject;
    }

    /// <summary>
    /// 绑定ui相关事件
    /// </summary>
    public void EventBind()
    {
            // Every listener is created from MainPanelctrl at this point, so the controller must
            // already exist, and a second EventBind call would register each handler twice.
            SetBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Set);
            BuBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.BuT);

            OpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Op);
            TaiBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.TaiBtn);
            PacBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Pac);
            EquBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Sci);
            PlaBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.PlaAcc);
            ProBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.ProBtn);
            DABtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Diary);
            SleBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.AddEp);
            Lmap.onClick.AddListener(MainPanelmanager.MainPanelctrl.Lmap);
            Rmap.onClick.AddListener(MainPanelmanager.MainPanelctrl.Rmap);
    }
}
