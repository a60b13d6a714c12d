/*
 * Sets up a two-part panel. The EntBg section holds a work list, a gold cost and an action button.
 * The ProBg section shows a prop icon, its name and tips, and its own button. FindUI localises
 * every fixed label, and EventBind sends the back, ent and prop buttons to three separate
 * EntPanelctrl handlers. The controller decides which section is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntPanelView : MonoBehaviour
{
    public EntPanelManager EntPanelmanager;
    public Text Title;
    public Text Name;

    public GameObject EntBg;
    public GameObject ProBg;
    public Button BackBtn;


    public Text EntTips;
    public GameObject Work;
    public GameObject WorkP;

    public Text PGold;
    public Button EntBtn;

    public Image Prop;
    public Text PropN;
    public Text PropTips;
    public Button ProBtn;
    public Text Ep;

    public void Init()
    {
        EntPanelmanager = gameObject.GetComponent<EntPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Title.text = Tools.StrHin(94);
        Name = transform.Find("Bg/Image/Name").GetComponent<Text>();
        // WorkP holds the EntItem prefab, and Work is the container its instances are meant to go
        // under.
        WorkP = Resources.Load("EntItem") as GameObject;

        EntBg = transform.Find("Bg/EntBg").gameObject;
        // Children of EntBg and ProBg are found relative to those sections, so the paths stay
        // short and depend only on each section's own layout.
        EntTips = EntBg.transform.Find("Tips").GetComponent<Text>();
        EntTips.text = Tools.StrHin(753);
        Work = EntBg.transform.Find("Work").gameObject;

        PGold = EntBg.transform.Find("PGold").GetComponent<Text>();
        EntBtn = EntBg.transform.Find("EntBtn").GetComponent<Button>();
        Ep = EntBg.transform.Find("PEp").GetComponent<Text>();
        // The displayed value is the localised prefix followed by the literal digit 5. It is fixed
        // text and is not computed.
        Ep.text = Tools.StrHin(555)+"5";
        // EntBtn's label reuses the same string id as the panel title.
        EntBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(94);
        ProBg = transform.Find("Bg/ProBg").gameObject;
        Prop = ProBg.transform.Find("Icon").GetComponent<Image>();
        PropN = ProBg.transform.Find("Text").GetComponent<Text>();
        PropTips = ProBg.transform.Find("Tips").GetComponent<Text>();
        ProBtn = ProBg.transform.Find("ProBtn").GetComponent<Button>();
        // ProBtn's caption is localised just like the other buttons.
        ProBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(546);
    }

    public void EventBind()
    {
        // All three buttons forward to the controller with no arguments, so any context they need
        // has to be held by EntPanelctrl.
        BackBtn.onClick.AddListener(EntPanelmanager.EntPanelctrl.Back);
        EntBtn.onClick.AddListener(EntPanelmanager.EntPanelctrl.EntNpc);
        ProBtn.onClick.AddListener(EntPanelmanager.EntPanelctrl.AddProp);
    }
}
