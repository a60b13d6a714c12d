/*
 * Only fetches the NoticePanelManager from the same GameObject; FindUI and EventBind are empty, so
 * Init finds no widgets and binds no events.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 公告类型界面
/// </summary>
public class NoticePanelView : MonoBehaviour
{
    //============控制器============
    public NoticePanelManager NoticePanelmanager;

    //============Unity中Api生命周期===========
    public void Init()
    {
        NoticePanelmanager = this.gameObject.GetComponent<NoticePanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
    }
    public void EventBind()
    {
    }
}
