/*
 * Caches the found panel's list content, FoundItem template and two buttons, binds the buttons to
 * the manager's controller, then asks that controller to Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoundPanelView : MonoBehaviour
{
    public FoundPanelManager FoundPanelmanager;

    public GameObject Content;

    public GameObject FoundItem;

    public Button ReturnBtn;

    public Button StarGameBtn;




    public void Init(){
        FoundPanelmanager = gameObject.GetComponent<FoundPanelManager>();
        FindUI();
        EventBind();
        // Refresh runs last, so every view field is set and both buttons are bound by the time it
        // runs.
        FoundPanelmanager.FoundPanelctrl.Refresh();
    }

    public void FindUI()
    {
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;

        FoundItem = Resources.Load("FoundItem") as GameObject;

        ReturnBtn = transform.Find("Bg/ReturnBtn").GetComponent<Button>();

        StarGameBtn = transform.Find("Bg/StarGameBtn").GetComponent<Button>();
    }

    public void EventBind()
    {
        ReturnBtn.onClick.AddListener(FoundPanelmanager.FoundPanelctrl.Back);
        StarGameBtn.onClick.AddListener(FoundPanelmanager.FoundPanelctrl.StarGame);
    }



}
