/*
 * Sets up the archive or save-slot panel. It localises its labels, loads the ArchiveItem prefab
 * and forwards button clicks to ArchivePanelctrl. Init also stores several scene objects on the
 * UiManager singleton before it calls Tools.Allocation and starts the music, so anything those
 * calls read from UiManager is set first.
 */
using UnityEngine;
using UnityEngine.UI;


public class ArchivePanelView : MonoBehaviour
{
    public ArchivePanelManager ArchivePanelmanager;

    public Button ReturnBtn;
    public Button StarGameBtn;
    public GameObject Content;
    public GameObject ArchiveItem;

    public Text Title;
    public Text Tips;

    public void Init()
    {
        ArchivePanelmanager = gameObject.GetComponent<ArchivePanelManager>();
        FindUI();
        EventBind();
        // GameObject.Find searches by name and only finds active objects. If an object is inactive
        // or missing, the matching UiManager field becomes null.
        UiManager._Instance.GroundGrid = GameObject.Find("GroundGrid");
        UiManager._Instance.Ground = GameObject.Find("Ground");
        UiManager._Instance.GameMap = GameObject.Find("GameMap");
        UiManager._Instance.Directionallight = GameObject.Find("Directional light");
        // Runs after the four scene references are stored and before PlayMusic.
        Tools.Allocation();
        ArchivePanelmanager.ArchivePanelctrl.PlayMusic();
    }


    public void FindUI()
    {
        ReturnBtn = transform.Find("Bg/ReturnBtn").GetComponent<Button>();
        // Every label text comes from Tools.StrHin by numeric id instead of being written in the
        // scene.
        ReturnBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(634);
        StarGameBtn = transform.Find("Bg/StarGameBtn").GetComponent<Button>();
        StarGameBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(633);
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // ArchiveItem is the prefab the controller can instantiate under Content for each entry.
        ArchiveItem = Resources.Load("ArchiveItem") as GameObject;

        Title = transform.Find("Bg/Back/Text").GetComponent<Text>();
        Title.text = Tools.StrHin(72);
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Tips.text = Tools.StrHin(635);
    }

    public void EventBind()
    {
        ReturnBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.Back);
        StarGameBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.StarGame);
      


    }
}
