/*
 * Wires the science panel to its controller. Init gets the SciencePanelManager beside it, and
 * FindUI finds the back button, the ShowA scroll content and the ZL text and loads the SciItem
 * prefab. EventBind then hooks the back button to SciencePanelctrl.Back.
 */
using UnityEngine.UI;
using UnityEngine;
public class SciencePanelView : MonoBehaviour
{
    public SciencePanelManager SciencePanelmanager;
    public Button BackBtn;
    public Material MatGray;
    //game参数 
    public GameObject ShowA,ShowB,ShowC,ShowD,SciItem;
    public Text Zl;
    public void Init()
    {
        SciencePanelmanager = gameObject.GetComponent<SciencePanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        SciItem = Resources.Load("SciItem") as GameObject;
        ShowA= transform.Find("Bg/ShowA/Viewport/Content").gameObject;
        Zl =transform.Find("Bg/ZL").GetComponent<Text>();
    }
  
    public void EventBind()
    {
        BackBtn.onClick.AddListener(SciencePanelmanager.SciencePanelctrl.Back);
    }
}
