/*
 * Binds the world map panel. Init fetches WMapPanelManager, and FindUI resolves the back and Fei
 * buttons, the scroll Content, the ShowMap image and the Tips text. EventBind routes the buttons
 * to Back and Fei, and Init ends by calling WMapPanelctrl.NowPlayer once all of that is set.
 */
using UnityEngine.UI;
using UnityEngine;
public class WMapPanelView : MonoBehaviour {
    public WMapPanelManager WMapPanelmanager;
    public Button BackBtn;
    public GameObject Content;
    public Image ShowMap;
    public Text Tips;
    public Button FeiBtn;
    public void Init() {
        WMapPanelmanager = gameObject.GetComponent<WMapPanelManager>();
        FindUI();
        EventBind();
        WMapPanelmanager.WMapPanelctrl.NowPlayer();
    }
    public void FindUI() {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        FeiBtn= transform.Find("Bg/FeiBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        ShowMap = transform.Find("Bg/ShowMap").GetComponent<Image>();
        Tips= transform.Find("Bg/Tips").GetComponent<Text>();
        Tips.text = Tools.StrHin(725);
    }
    public void EventBind() {
        BackBtn.onClick.AddListener(WMapPanelmanager.WMapPanelctrl.Back);
        FeiBtn.onClick.AddListener(WMapPanelmanager.WMapPanelctrl.Fei);
    }
}
