/*
 * Sets up a box or inventory panel. It finds its widgets, loads the Grid and PackPanelItem prefabs
 * for filling the scroll content, and sends both of its close buttons to BoxPanelctrl.Back.
 * BoxImage starts hidden once Init finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxPanelView : MonoBehaviour
{
    public BoxPanelManager BoxPanelmanager;
    public Button ShutBtn;

    public Button BackBtn;
    public Image Show;

    public GameObject Content;
    public GameObject Grid;
    public GameObject PackPanelItem;

    public GameObject BoxImage;
    public Image BoxG;

    public void Init()
    {
        BoxPanelmanager = gameObject.GetComponent<BoxPanelManager>();
        FindUI();
        EventBind();
        // Has to run after FindUI, because BoxImage is null until FindUI has assigned it.
        BoxImage.gameObject.SetActive(false);
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/Box/BackBtn").GetComponent<Button>();
        ShutBtn = transform.Find("Bg/ShutBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        BoxImage = transform.Find("Bg/BoxImage").gameObject;
        Grid = Resources.Load("Grid") as GameObject;
        PackPanelItem = Resources.Load("PackPanelItem") as GameObject;
        Show = transform.Find("Bg/Image").GetComponent<Image>();
        // The caption under Show is localised through Tools.StrHin.
        Show.transform.Find("Show").GetComponent<Text>().text = Tools.StrHin(743);
        BoxG = transform.Find("Bg/BoxG").GetComponent<Image>();
    }

    public void EventBind()
    {
        // Both ShutBtn and BackBtn call the same Back handler, so the two close paths behave the
        // same way.
        ShutBtn.onClick.AddListener(BoxPanelmanager.BoxPanelctrl.Back);
        BackBtn.onClick.AddListener(BoxPanelmanager.BoxPanelctrl.Back);


    }
}
