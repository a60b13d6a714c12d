/*
 * Sets up a request screen with four buttons, an item icon with a count, a price text, two
 * captioned areas, a Menu container and the MenuItem prefab. Unlike the other views, FindUI also
 * writes the fixed captions from Tools.StrHin right after each widget is found. EventBind then
 * ties the four buttons to NpcRequirePanelctrl.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 策划移交所要界面
/// </summary>
public class NpcRequirePanelView : MonoBehaviour
{
    //============控制器============
    public NpcRequirePanelManager NpcRequirePanelmanager;
    //============UI界面===========
    public Button EnterBtn;
    public Button BackBtn;
    public Button LeadBtn;
    public Button Back;
    public Image Icon;
    public Text Number;
    public Text PriceText;
    public Text Title;
    public Text MTitle;
    public Text MTips;
    public GameObject Menu;
    public GameObject MItem;
    //============Unity中Api生命周期===========
    public void Init()
    {
        NpcRequirePanelmanager = this.gameObject.GetComponent<NpcRequirePanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        LeadBtn = transform.Find("Bg/LeadBtn").GetComponent<Button>();
        Back = transform.Find("Bg/Back").GetComponent<Button>();
        Icon = transform.Find("Bg/Prop/Icon").GetComponent<Image>();
        Number = transform.Find("Bg/Prop/Number").GetComponent<Text>();
        PriceText = transform.Find("Bg/PriceText").GetComponent<Text>();
        Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
        // Each caption is set straight after its widget is found, so any reordering must keep the
        // lookup before the write.
        Title.text = Tools.StrHin(64);
        EnterBtn.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(540);
        BackBtn.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(577);
        LeadBtn.transform.Find("Text").GetComponent<Text>().text=Tools.StrHin(764);

        // MTitle and MTips sit under "Bg/Imag", a different parent from Title's "Bg/Image".
        MTitle = transform.Find("Bg/Imag/Text").GetComponent<Text>();
        MTitle.text=Tools.StrHin(95);
        MTips = transform.Find("Bg/Imag/Tips").GetComponent<Text>();
        MTips.text=Tools.StrHin(763);

        Menu = transform.Find("Bg/Menu").gameObject;
        // MItem is a prefab from Resources, loaded but not instantiated; Menu is the object
        // already in the scene.
        MItem = Resources.Load("MenuItem") as GameObject;
    }
    public void EventBind()
    {
        // The two back-like buttons differ: Back (at "Bg/Back") goes to the controller's Back,
        // while BackBtn goes to GoRefuse.
        Back.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Back);
        EnterBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Serving);
        BackBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.GoRefuse);
        LeadBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.SugMenu);
    }
}
