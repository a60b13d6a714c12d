/*
 * Hooks up the talent panel. Init fetches TalentPanelManager, and FindUI finds the ShowA scroll
 * Content and the back button and loads the TalentItem prefab. EventBind sends back clicks to
 * TalentPanelctrl.BackBtn.
 */
using UnityEngine.UI;
using UnityEngine;
public class TalentPanelView : MonoBehaviour
{
    public TalentPanelManager TalentPanelmanager;
    public Button BackBtn;
    public Text Title;
    //game参数 
    public GameObject Talent, TItem;
    public void Init()
    {
        TalentPanelmanager = gameObject.GetComponent<TalentPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        Talent = transform.Find("Bg/ShowA/Viewport/Content").gameObject;
        TItem = Resources.Load("TalentItem") as GameObject;
        BackBtn= transform.Find("Bg/BackBtn").GetComponent<Button>();
    }
  
    public void EventBind()
    {
        BackBtn.onClick.AddListener(TalentPanelmanager.TalentPanelctrl.BackBtn);
    }
}
