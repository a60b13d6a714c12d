/*
 * Binds the study panel. Init gets StudyPanelManager, and FindUI resolves widgets in two groups,
 * lvMax and Strong, and loads the XingItem prefab. EventBind then routes clicks on the back, study
 * and AdBtn buttons to StudyPanelctrl.
 */
using UnityEngine.UI;
using UnityEngine;
public class StudyPanelView : MonoBehaviour
{
    public StudyPanelManager StudyPanelmanager;
    public Button BackBtn,StudyBtn,ADBtn;
    //game参数 

    public Text Name;
    public Image Icon;
    public GameObject lvMax;
    public Text MaxSA,MaxSB;
    public GameObject Strong;
    public Text NumberVealue,Vealue;
    public GameObject OStarContent,PStarContent;
    public GameObject Xing;
    public Text Gold;
    public Text NowA, NexA, Show;
    public void Init()
    {
        StudyPanelmanager = gameObject.GetComponent<StudyPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        // lvMax and Strong are found as GameObjects first, because the texts and buttons after
        // them are searched relative to these two groups.
        lvMax = transform.Find("Bg/lvMax").gameObject;
        MaxSA= lvMax.transform.Find("Ta").GetComponent<Text>();
        MaxSB = lvMax.transform.Find("Tb").GetComponent<Text>();
        Strong = transform.Find("Bg/Strong").gameObject;
        StudyBtn= Strong.transform.Find("StudyBtn").GetComponent<Button>();
        ADBtn = Strong.transform.Find("AdBtn").GetComponent<Button>();
        // Gold is the label inside StudyBtn, so it can be resolved only after StudyBtn.
        Gold= StudyBtn.transform.Find("Text").GetComponent<Text>();
        NowA =  Strong.transform.Find("P").GetComponent<Text>();
        NexA = Strong.transform.Find("T").GetComponent<Text>();
        Show = Strong.transform.Find("Text").GetComponent<Text>();

        // Present and NextLevel each hold a value text and a star scroll view. OStarContent and
        // PStarContent are the Content objects of those two scroll views.
        NumberVealue= Strong.transform.Find("Present/NumberVealue").GetComponent<Text>();
        Vealue= Strong.transform.Find("NextLevel/Value").GetComponent<Text>();
        OStarContent = Strong.transform.Find("Present/OStar/Viewport/Content").gameObject;
        PStarContent= Strong.transform.Find("NextLevel/PStar/Viewport/Content").gameObject;
        Xing = Resources.Load("XingItem") as GameObject;


    }
    public void EventBind()
    {
        BackBtn.onClick.AddListener(StudyPanelmanager.StudyPanelctrl.Back);
        StudyBtn.onClick.AddListener(StudyPanelmanager.StudyPanelctrl.Study);
        ADBtn.onClick.AddListener(StudyPanelmanager.StudyPanelctrl.AdStu);
    }
}
