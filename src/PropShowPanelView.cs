/*
 * Caches the prop-introduction panel's description, name, type and icon widgets after fetching the
 * PropShowPanelManager on the same GameObject; EventBind is empty, so this panel binds no clicks.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开道具介绍面板
/// </summary>
///*****************视图层******************
public class PropShowPanelView : MonoBehaviour
{
    public PropShowPanelManager PropShowPanelmanager;
    public Text Des;
    public Text Name;
    public Text Type;
    public Image Icon;

    public void Init()
    {
        PropShowPanelmanager = gameObject.GetComponent<PropShowPanelManager>();
        FindUI();
        EventBind();
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        // All four paths sit directly under Bg; a missing child makes GetComponent throw.
        Des = transform.Find("Bg/Des").GetComponent<Text>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Type = transform.Find("Bg/Type").GetComponent<Text>();
        this.Icon = transform.Find("Bg/Icon").GetComponent<Image>();

    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {

    }

}
