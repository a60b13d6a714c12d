/*
 * Fetches the ReadPanelManager on the same GameObject and caches the loading slider under Bg;
 * EventBind is empty, so the panel binds no clicks.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 打开加载游戏面板
/// </summary>
///*****************视图层******************
public class ReadPanelView : MonoBehaviour
{
    public ReadPanelManager ReadPanelmanager;          //控制层
    public Slider Slider;                              //滑块


    public void Init()
    {
        ReadPanelmanager = gameObject.GetComponent<ReadPanelManager>();
        FindUI();
        EventBind();
    }

    /// <summary>
    /// 查找组件
    /// </summary>
    public void FindUI()
    {
        // The Slider is only located here; this class never sets its value.
        Slider = transform.Find("Bg/Slider").GetComponent<Slider>();

    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void EventBind()
    {

    }
}
