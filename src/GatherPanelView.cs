/*
 * Caches the gather panel's back button, title and list content, loads the GatherItem template
 * from Resources, and binds the back button to the manager's controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class GatherPanelView : MonoBehaviour
{
    public GatherPanelManager GatherPanelmanager;

    public Button BackBtn;

    public Text Title;

    public GameObject Content;

    public GameObject GatherItem;


    public void Init(){
        GatherPanelmanager = gameObject.GetComponent<GatherPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        // The path includes the space in "Scroll View", so the node must keep exactly that name.
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;

        GatherItem = Resources.Load("GatherItem") as GameObject;

        Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
    }

    public void EventBind()
    {
        BackBtn.onClick.AddListener(GatherPanelmanager.GatherPanelctrl.Back);
    }



}
