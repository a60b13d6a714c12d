/*
 * Caches references to an equipment panel's UI controls and wires its buttons to the controller
 * held by the manager on the same GameObject. Init runs three steps in a fixed order: it fetches
 * the manager, then FindUI fills the fields, then EventBind reads those fields. Item and star
 * templates come from Resources, and every other control is found by its hierarchy path under this
 * transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipPanelView : MonoBehaviour
{
    public EquipPanelManager EquipPanelmanager;
    public Text Title;
    public Text Tips;
    public Button BackBtn;
    //selection box
    public GameObject ScrollView;
    public GameObject AContent;
    public GameObject EquipItem;

    public Button SelectBtn;
    //show equip info
    public Image Equip;
    public GameObject OptionalEquip;
    public GameObject Content;
    public GameObject IntensifyItem;


    //prop show
    public GameObject PropContent;
    public GameObject StarContent;
    public GameObject lvMax;
    public Text AddDataText;
    public GameObject Strong;

    public GameObject ShowItem;

    public Text NumberVealue;
    public Text Vealue;
    public Text Ep;
    public Text RateTips;
    public Button IntensifyBtn;
    public Text IntBo;

    public GameObject Grid;

    public GameObject Xing;
    public GameObject OStarContent;
    public GameObject PStarContent;

    public GameObject Ts;
    public Text NTip;
    public Button AdBtn;
    public Image Prop;
    public Text PName;
    public Text EqTip;

    public void Init()
    {
        // The manager is read from this GameObject, and EventBind dereferences it, so that
        // component must sit on the same object.
        EquipPanelmanager = gameObject.GetComponent<EquipPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        // Paths are relative to this transform. If a node is renamed, Find returns null and the
        // chained GetComponent throws, which stops Init.
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
        Tips = transform.Find("Bg/Image/Tips").GetComponent<Text>();

        ScrollView = transform.Find("Bg/AView").gameObject;
        AContent = transform.Find("Bg/AView/Viewport/Content").gameObject;
        // This is a prefab template, not a scene object. It is null if no GameObject asset named
        // EquipItem exists in a Resources folder.
        EquipItem = Resources.Load("EquipItem") as GameObject;
        NTip = transform.Find("Bg/NTip").GetComponent<Text>();
        EqTip = transform.Find("Bg/Tip").GetComponent<Text>();

        lvMax = transform.Find("Bg/lvMax").gameObject;
        // This is looked up under lvMax, so lvMax must already be assigned.
        AddDataText = lvMax.transform.Find("Text").GetComponent<Text>();

        Strong = transform.Find("Bg/Strong").gameObject;
        NumberVealue = Strong.transform.Find("Present/NumberVealue").GetComponent<Text>();
        Vealue = Strong.transform.Find("NextLevel/Value").GetComponent<Text>();
        IntensifyBtn = Strong.transform.Find("IntBtn").GetComponent<Button>();
        // IntBo is the label inside the intensify button, so IntensifyBtn must be found on the
        // line before.
        IntBo = IntensifyBtn.transform.Find("Text").GetComponent<Text>();
        RateTips = Strong.transform.Find("Tips").GetComponent<Text>();

        Prop = Strong.transform.Find("Icon").GetComponent<Image>();
        PName = Strong.transform.Find("Name").GetComponent<Text>();
        AdBtn = Strong.transform.Find("AdBtn").GetComponent<Button>();


        Xing = Resources.Load("XingItem") as GameObject;
        // There are three separate star containers: one under lvMax and one each under Strong's
        // Present and NextLevel groups.
        StarContent = lvMax.transform.Find("StarScroll/Viewport/Content").gameObject;
        OStarContent = Strong.transform.Find("Present/OStar/Viewport/Content").gameObject;
        PStarContent = Strong.transform.Find("NextLevel/PStar/Viewport/Content").gameObject;
        Ts = transform.Find("Bg/Tips").gameObject;
    }

    public void EventBind()
    {
        // The listeners bind to the controller instance the manager holds at this moment. Calling
        // EventBind twice would add every listener twice.
        BackBtn.onClick.AddListener(EquipPanelmanager.EquipPanelctrl.Back);
        IntensifyBtn.onClick.AddListener(EquipPanelmanager.EquipPanelctrl.Intensify);
        AdBtn.onClick.AddListener(EquipPanelmanager.EquipPanelctrl.AdEqu);
    }

}
