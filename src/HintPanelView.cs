/*
 * Finds the single HintText label under Bg. EventBind is empty, so this panel binds no input
 * handlers of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintPanelView : MonoBehaviour
{
    public HintPanelManager HintPanelmanager;

    public Text HintText;


    public void Init(){
        HintPanelmanager = gameObject.GetComponent<HintPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        HintText = transform.Find("Bg/HintText").GetComponent<Text>();
    }

    public void EventBind()
    {
    }



}
