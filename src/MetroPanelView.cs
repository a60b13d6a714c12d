/*
 * Finds a back button, the button container inside a scroll view and the MetroD prefab, then binds
 * the back button to MetroPanelctrl.Back. The container and prefab are public fields; nothing is
 * instantiated here.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 策划移交所要界面
/// </summary>
public class MetroPanelView : MonoBehaviour
{
    //============控制器============
    public MetroPanelManager MetroPanelmanager;
    //============UI界面===========
    public Button BackBtn;
    public GameObject Content;
    public GameObject ZhanDian;
    //============Unity中Api生命周期===========
    public void Init()
    {
        MetroPanelmanager = this.gameObject.GetComponent<MetroPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        // The path contains the space in "Scroll View" and must match the hierarchy names exactly.
        Content = transform.Find("Bg/Scroll View/Viewport/BtnContent").gameObject;
        ZhanDian = Resources.Load("MetroD") as GameObject;
    }
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MetroPanelmanager.MetroPanelctrl.Back);
    }
}
