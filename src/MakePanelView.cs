/*
 * Finds a back button, four category buttons, a scroll-view content object and the MakeItem
 * prefab, then binds each button to its own MakePanelctrl handler. Init runs FindUI before
 * EventBind because the binding reads the buttons found there.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 策划移交所要界面
/// </summary>
public class MakePanelView : MonoBehaviour
{
    //============控制器============
    public MakePanelManager MakePanelmanager;
    //============UI界面===========
    public Button BackBtn;
    public GameObject Content;
    public GameObject MakeItem;
    public Button Pr;
    public Button Jg;
    public Button Sc;
    public Button Dz;
    //============Unity中Api生命周期===========
    public void Init()
    {
        MakePanelmanager = this.gameObject.GetComponent<MakePanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        // Content is the scroll view's content node; the MakeItem prefab is only loaded, so
        // nothing is added to Content in this class.
        Content = transform.Find("Bg/Make/Viewport/Content").gameObject;
        MakeItem = Resources.Load("MakeItem") as GameObject;
        // Transform.Find matches child names exactly, so these upper-case names (PR, JG, SC, DZ)
        // must match the hierarchy as written.
        Pr = transform.Find("Bg/PR").GetComponent<Button>();
        Jg=transform.Find("Bg/JG").GetComponent<Button>();
        Sc=transform.Find("Bg/SC").GetComponent<Button>();
        Dz = transform.Find("Bg/DZ").GetComponent<Button>();
    }

    /// <summary>
    /// 绑定ui相关事件
    /// </summary>
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Back);
        Pr.onClick.AddListener(MakePanelmanager.MakePanelctrl.ShowRr);
        Jg.onClick.AddListener(MakePanelmanager.MakePanelctrl.ShowJg);
        Sc.onClick.AddListener(MakePanelmanager.MakePanelctrl.ShowSc);
        Dz.onClick.AddListener(MakePanelmanager.MakePanelctrl.ShowDz);
    }
}
