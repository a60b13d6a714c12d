/*
 * Prepares the sleep panel. Init gets SleepPanelManager, and FindUI resolves the widgets and fills
 * their labels through Tools.StrHin. EventBind then maps the sleep button, the back button and the
 * four option buttons to SleepPanelctrl methods.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
public class SleepPanelView : MonoBehaviour {
    public SleepPanelManager SleepPanelmanager;
    public Slider Ep;
    public Button SleepBtn, BackBtn;
    public Button QmBtn, CmBtn, FtBtn, LcBtn;
    //game参数 
    public Text NowEp, Tips;
    public Image CountDown,Face,Bg;
    public void Init() {
        SleepPanelmanager = gameObject.GetComponent<SleepPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI() {
        // SleepBtn, Ep and Tips sit directly under this transform rather than under Bg, so their
        // paths have no Bg prefix.
        SleepBtn = transform.Find("SleepBtn").GetComponent<Button>();
        NowEp= transform.Find("Bg/NowEp").GetComponent<Text>();
        Face= transform.Find("Bg/Face").GetComponent<Image>();
        Bg=transform.Find("Bg").GetComponent<Image>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Ep= transform.Find("Ep").GetComponent<Slider>();
        // The four option buttons are children of the Tips object. Each has a Text child for its
        // caption and a Tips child for its description, and both are filled below.
        QmBtn= transform.Find("Tips/QmBtn").GetComponent<Button>();
        CmBtn = transform.Find("Tips/CmBtn").GetComponent<Button>();
        FtBtn= transform.Find("Tips/FtBtn").GetComponent<Button>();
        LcBtn= transform.Find("Tips/LcBtn").GetComponent<Button>();
        Tips = transform.Find("Tips").GetComponent<Text>();
        // Each label takes its string from Tools.StrHin by index. A button's caption and its
        // description use different indexes.
        Tips.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(665);
        CmBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(664);
        QmBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(670);
        FtBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(674);
        LcBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(675);
        CmBtn.transform.Find("Tips").GetComponent<Text>().text= Tools.StrHin(715);
        QmBtn.transform.Find("Tips").GetComponent<Text>().text = Tools.StrHin(714);
        FtBtn.transform.Find("Tips").GetComponent<Text>().text = Tools.StrHin(717);
        LcBtn.transform.Find("Tips").GetComponent<Text>().text = Tools.StrHin(716);
    }
    public void EventBind() {
        BackBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Back);
        SleepBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Sleep);
        CmBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.CmDream);
        QmBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.QmDream);
        FtBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.FtDream);
        LcBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.LcDream);
    }
}
