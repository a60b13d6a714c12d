/*
 * Caches the head icon node, the back button and the HeadPanelItem template, binds the back
 * button, then calls the controller's Refresh once those fields are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadPanelView : MonoBehaviour
{
    public HeadPanelManager HeadPanelmanager;

    public GameObject HeadIcon;

    public Button Back;

    public GameObject HeadPanelItem;

    public void Init(){
        HeadPanelmanager = gameObject.GetComponent<HeadPanelManager>();
        FindUI();
        EventBind();
        HeadPanelmanager.HeadPanelctrl.Refresh();
    }

    public void FindUI()
    {
        // HeadIcon is kept as a GameObject, not as an Image component.
        HeadIcon = transform.Find("Bg/HeadIcon").gameObject;

        Back = transform.Find("Bg/Back").GetComponent<Button>();

        HeadPanelItem = Resources.Load("HeadPanelItem") as GameObject;
    }

    public void EventBind()
    {
        Back.onClick.AddListener(HeadPanelmanager.HeadPanelctrl.Back);
    }
        


}
