/*
 * Binds an account detail panel's widgets and buttons to the controller reached through
 * AccoutDesPanelManager. Init looks up the scene widgets, loads several prefabs from Resources,
 * wires the buttons, and finally asks the controller to refresh. The view holds no logic of its
 * own: every click is forwarded to AccoutDesPanelctrl, and the fields are the shared state the
 * controller fills and reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccoutDesPanelView : MonoBehaviour
{
    public AccoutDesPanelManager AccoutDesPanelmanager;
    public Text Title;
    public Text Acc;
    public Text Name;
    public Text Lv;
    public Text Mw;
    public Text Cn;
    public Text Ch;
    public Text AccText;
    public Button NameText;
    public Text LvText;
    public Text MwText;
    public Text CnText;
    public Text ChText;
    public Button IconBtn;
    public Button Weapon;
    public Button Pet;
    public Button Clothing;
    public Button Mount;
    public Button Instrument;
    public Button BackBtn;
    public Button Accessories;

    public GameObject Content;
    public GameObject FriendItem;
    public Text Fname;
    public Text Fxin;
    public Text Fguan;
    public Text Fexp;
    public Text FTips;

    public GameObject Xh;
    public GameObject Xxa;
    public GameObject Xxb;
    public GameObject Xxc;
    public GameObject Xxd;
    public GameObject Xxe;
    public GameObject Xxf;
    public GameObject Xxg;
    public Text Hao;
    public Text Tj;

    /// <summary>
    /// The order matters: the manager is fetched first because EventBind reads AccoutDesPanelctrl
    /// through it, and Refresh runs last so that the widgets found by FindUI already exist.
    /// </summary>
    public void Init()
    {
        
        AccoutDesPanelmanager = gameObject.GetComponent<AccoutDesPanelManager>();
        FindUI();
        EventBind();
        AccoutDesPanelmanager.AccoutDesPanelctrl.Refresh();
    }

    /// <summary>
    /// Only some of the public fields are looked up here. Fields such as Acc, Name, Lv and the Fxxx
    /// texts keep whatever value they already had.
    /// </summary>
    public void FindUI()
    {
        // Paths are relative to this object's transform. If a name does not match, Find returns
        // null and the GetComponent call that follows throws.
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Hao = transform.Find("Bg/Image/Hao").GetComponent<Text>();
        Tj = transform.Find("Bg/Image/Tj").GetComponent<Text>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Clothing = transform.Find("Bg/Clothing").GetComponent<Button>();
        Mount = transform.Find("Bg/Mount").GetComponent<Button>();
        Pet = transform.Find("Bg/Pet").GetComponent<Button>();
        Accessories = transform.Find("Bg/Accessories").GetComponent<Button>();
        Instrument = transform.Find("Bg/Instrument").GetComponent<Button>();

        // These are prefab assets, not scene objects. With `as GameObject`, a missing resource
        // leaves the field null instead of throwing here.
        Xxa = Resources.Load("Xkxa") as GameObject;
        Xxb = Resources.Load("Xkxb") as GameObject;
        Xxc = Resources.Load("Xkxc") as GameObject;
        Xxd = Resources.Load("Xkxd") as GameObject;
        Xxe = Resources.Load("Xkxe") as GameObject;
        Xxf = Resources.Load("Xkxf") as GameObject;
        Xxg = Resources.Load("Xkxg") as GameObject;
        // Xh is the scroll view's content parent, so items created from the Xkx prefabs are
        // expected to be placed under it.
        Xh = transform.Find("Bg/Image/Star/Viewport/Content").gameObject;


    }

    public void EventBind()
    {
        // Back is passed as a method group, so the controller instance is captured now. That is
        // why EventBind has to run after the manager has been set.
        BackBtn.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Back);
        // The slots open the wardrobe on the kind GatherPanelItem equips: 1 clothes, 2 car, 3 pet,
        // 4 back, 5 tool.
        Clothing.onClick.AddListener(delegate () { AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(1); });
        // Each lambda captures a constant slot number and passes it to the same Particulars
        // method.
        Mount.onClick.AddListener(delegate () { AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(2); });
        Pet.onClick.AddListener(delegate () { AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(3); });
        Accessories.onClick.AddListener(delegate () { AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(4); });
        Instrument.onClick.AddListener(delegate () { AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(5); });
    }
}
