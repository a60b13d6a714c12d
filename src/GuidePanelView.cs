/*
 * Only caches the Bg/Bu child as Move. EventBind is empty, so this view adds no handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePanelView : MonoBehaviour
{
    public GuidePanelManager GuidePanelmanager;

    public GameObject Move;


    public void Init(){
        GuidePanelmanager = gameObject.GetComponent<GuidePanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        Move = transform.Find("Bg/Bu").gameObject;
    }

    public void EventBind()
    {
    }



}
