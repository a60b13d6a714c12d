/*
 * Sets up the selection list by finding the scroll Content and loading the RegisterItem prefab.
 * Init then calls SelectPanelctrl.Refresh, so Refresh runs only after those fields are set.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class SelectPanelView : MonoBehaviour {
    public SelectPanelManager SelectPanelmanager;
    public GameObject Content, RegisterItem;
    //game参数 
    public void Init() {
        SelectPanelmanager = gameObject.GetComponent<SelectPanelManager>();
        FindUI();
        EventBind();
        SelectPanelmanager.SelectPanelctrl.Refresh();
    }
    public void FindUI() {
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        RegisterItem = Resources.Load("RegisterItem") as GameObject;
    }

    public void EventBind() {
        
    }
}
