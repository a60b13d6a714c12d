/*
 * Caches an equipment intensify panel: a selectable equipment list, a max-level section, and an
 * upgrade section showing present and next-level values with star rows. Init fetches the manager,
 * and FindUI then resolves paths, loads the IntensifyItem, ShowItem, Grid and XingItem templates
 * from Resources, and writes two fixed captions. EventBind then binds back, intensify and select
 * to the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntensifyPanelView : MonoBehaviour
{
    public IntensifyPanelManager IntensifyPanelmanager;

    public Button BackBatn;

    public Button SelectBtn;
    //show equip info
    public Image Equip;
    public GameObject OptionalEquip;
    public GameObject Content;
    public GameObject IntensifyItem;


    //prop show
    public GameObject PropContent;
    public GameObject StarContent;
    public GameObject OStarContent;
    public GameObject PStarContent;
    public GameObject lvMax;
    public Text AddDataText;
    public GameObject Strong;

    public GameObject ShowItem;

    public Text NumberVealue;
    public Text Vealue;
    public Text Ep;
    public Text RateTips;
    public Button IntensifyBtn;

    public GameObject Grid;

    public GameObject Xing;





    public void Init(){
        IntensifyPanelmanager = gameObject.GetComponent<IntensifyPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        // The node is named BackBatn in the hierarchy, so the path must keep that spelling.
        BackBatn = transform.Find("Bg/BackBatn").GetComponent<Button>();

        SelectBtn = transform.Find("Bg/SelectBtn").GetComponent<Button>();

        Equip = transform.Find("Bg/Equip").GetComponent<Image>();

        OptionalEquip = transform.Find("Bg/OptionalEquip").gameObject;
        // Content is found under OptionalEquip, so OptionalEquip must be assigned first.
        Content = OptionalEquip.transform.Find("Scroll View/Viewport/Content").gameObject;
        IntensifyItem = Resources.Load("IntensifyItem") as GameObject;

        lvMax = transform.Find("Bg/lvMax").gameObject;
        AddDataText = lvMax.transform.Find("AddDataText").GetComponent<Text>();
        // This caption is a separate Text child of AddDataText and is filled once here. Later
        // writes to AddDataText.text leave it unchanged.
        AddDataText.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(TipLan.z777);
        Strong = transform.Find("Bg/Strong").gameObject;
        // Strong's own caption is set the same way, before its other children are cached.
        Strong.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(TipLan.z776);
        NumberVealue = Strong.transform.Find("Present/NumberVealue").GetComponent<Text>();
        Vealue = Strong.transform.Find("NextLevel/Value").GetComponent<Text>();
        Ep = Strong.transform.Find("Ep").GetComponent<Text>();
        IntensifyBtn = Strong.transform.Find("IntensifyBtn").GetComponent<Button>();
        RateTips = Strong.transform.Find("Tips").GetComponent<Text>();

        PropContent = Strong.transform.Find("Scroll View/Viewport/Content").gameObject;
        ShowItem= Resources.Load("ShowItem") as GameObject;
        Grid = Resources.Load("Grid") as GameObject;

        Xing = Resources.Load("XingItem") as GameObject;
        // There are three star containers: one under lvMax and one each under Strong's Present and
        // NextLevel groups.
        StarContent= lvMax.transform.Find("StarScroll/Viewport/Content").gameObject;
        OStarContent = Strong.transform.Find("Present/OStar/Viewport/Content").gameObject;
        PStarContent= Strong.transform.Find("NextLevel/PStar/Viewport/Content").gameObject;


    }

    public void EventBind()
    {
        BackBatn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.Back);
        IntensifyBtn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.Intensify);
        // SelectBtn calls EquipRefresh on the controller.
        SelectBtn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.EquipRefresh);
    }



}
