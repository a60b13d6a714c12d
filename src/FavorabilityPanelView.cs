/*
 * Looks up the favorability panel's portrait, name, level, experience slider and text fields, and
 * loads the item template. Only the back button is bound to the manager's controller. Init does
 * these steps in the order manager, FindUI, EventBind.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavorabilityPanelView : MonoBehaviour
{
    public FavorabilityPanelManager FavorabilityPanelmanager;

    public Button BackBtn;

    public Image HeadIcon;

    public Text Title;

    public Text Name;

    public Slider Slider;

    public Text PresentEXP;

    public Text LVText;

    public Text PlotText;

    public GameObject OptionObject;

    public GameObject FavoranilityItem;

    public GameObject PropIcon;
    public Image Icon;
    public Text PropName;

    public void Init(){
        FavorabilityPanelmanager = gameObject.GetComponent<FavorabilityPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        HeadIcon = transform.Find("Bg/HeadIcon").GetComponent<Image>();

        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();

        Name = transform.Find("Bg/Name").GetComponent<Text>();

        Slider = transform.Find("Bg/Slider").GetComponent<Slider>();

        PresentEXP = transform.Find("Bg/PresentEXP").GetComponent<Text>();

        LVText = transform.Find("Bg/LVText").GetComponent<Text>();

        PlotText = transform.Find("Bg/PlotText").GetComponent<Text>();

        // OptionObject is a scene node under Bg.
        OptionObject = transform.Find("Bg/OptionObject").gameObject;

        // FavoranilityItem is a prefab template loaded from Resources. It is null if no GameObject
        // asset by that name exists.
        FavoranilityItem = Resources.Load("FavoranilityItem") as GameObject;

        PropIcon = transform.Find("Bg/PropIcon").gameObject;
        // Icon and PropName are children of PropIcon, so PropIcon must be found first.
        Icon = PropIcon.transform.Find("Icon").GetComponent<Image>();
        PropName = PropIcon.transform.Find("Text").GetComponent<Text>();
    }

    public void EventBind()
    {
        BackBtn.onClick.AddListener(FavorabilityPanelmanager.FavorabilityPanelctrl.Back);
    }



}
