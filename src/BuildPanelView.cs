/*
 * Sets up the build panel. It localises its titles, finds the goods and button scroll contents and
 * loads the prefabs the controller spawns into them. Init hides the object button box, lets
 * BuildPanelctrl.Refresh fill the lists and then hides the Build detail area, so the panel opens
 * showing only the lists. A guide label Gt is shown only to low-level players.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildPanelView : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;
    public GameObject Content;
    public GameObject BtnContent;
    public GameObject BtnItem;

    public GameObject GoodsItem;

    public Button BackBtn;
    public GameObject ObjBtnBox;
    public GameObject BodyBtnItem;

    public Text TipsY;
    public Text TipsD;

    public GameObject materials;
    public GameObject Prop;

    public GameObject Build;
    public Text Gt;
    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
        FindUI();
        EventBind();
        // ObjBtnBox is hidden before Refresh and Build is hidden after it, so Build stays hidden
        // even if Refresh turns it on.
        ObjBtnBox.gameObject.SetActive(false);
        BuildPanelmanager.BuildPanelctrl.Refresh();
        Build.gameObject.SetActive(false);
    }

    public void FindUI()
    {
        transform.Find("Bg/Image/Text").GetComponent<Text>().text = Tools.StrHin(87);
        transform.Find("Bg/Build/Title").GetComponent<Text>().text = Tools.StrHin(88);
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        Content = transform.Find("Bg/GoodsView/Viewport/Content").gameObject;
        BtnContent = transform.Find("Bg/Scroll View/Viewport/BtnContent").gameObject;

        // BtnItem, GoodsItem, BodyBtnItem and BuildProp are loaded as prefabs. They are not
        // instantiated in this file.
        BtnItem = Resources.Load("BtnItem") as GameObject;
        GoodsItem = Resources.Load("GoodsItem") as GameObject;

        ObjBtnBox = transform.Find("Bg/ObjBtnBox").gameObject;

        BodyBtnItem = Resources.Load("BodyBtnItem") as GameObject;
        materials = transform.Find("Bg/Build/materials").gameObject;

        Build= transform.Find("Bg/Build").gameObject;
        Prop = Resources.Load("BuildProp") as GameObject;

        TipsY = transform.Find("Bg/TipsY").GetComponent<Text>();
        TipsY.text = Tools.StrHin(671);
        TipsD = transform.Find("Bg/TipsD").GetComponent<Text>();
        TipsD.text = Tools.StrHin(672);
        Gt= transform.Find("Bg/Gt").GetComponent<Text>();
        // Reads level from the first archive entry, so AcctonArchive must hold at least one
        // element. The label stays visible up to level 6. For example, LV 6 keeps Gt shown and LV
        // 7 hides it.
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV>6)
        {
            Gt.gameObject.SetActive(false);
        }

    }

    public void EventBind()
    {
        // Back is the only handler bound here. The item buttons are created later and wired
        // elsewhere.
        BackBtn.onClick.AddListener(BuildPanelmanager.BuildPanelctrl.Back);
      


    }
    public bool isMouseDown = true;
}
