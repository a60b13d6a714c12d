/*
 * Prepares a list screen: Init gets the MatrixPanelManager, finds the close button, title, tips, a
 * Content container and the MatrixItem prefab, binds the close button, and finally calls the
 * controller's Refresh. Refresh comes last so the container and prefab are already assigned when
 * it runs.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 矩阵牛牛播放界面
/// </summary>
public class MatrixPanelView : MonoBehaviour
{
    //==========控制器=========
    public MatrixPanelManager MatrixPanelmanager;

    //==========按钮=========
    public Button BackBtn;//关闭按钮
    public Text Title;
    public Text Tips;
    public GameObject Content;
    public GameObject MatrixItem;


    //============初始化====================

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        MatrixPanelmanager = this.gameObject.GetComponent<MatrixPanelManager>();
        FindUI();
        EventBind();
        MatrixPanelmanager.MatrixPanelctrl.Refresh();
    }
    /// <summary>
    /// 查找UI
    /// </summary>
    public void FindUI()
    {
        // The field named BackBtn holds the object at "Bg/Close".
        BackBtn = transform.Find("Bg/Close").GetComponent<Button>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        // Loaded as a template only; it stays null if no MatrixItem GameObject exists in a
        // Resources folder.
        MatrixItem = Resources.Load("MatrixItem") as GameObject;
        Content = transform.Find("Bg/Content").gameObject;
    }
    /// <summary>
    /// 绑定ui事件
    /// </summary>
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MatrixPanelmanager.MatrixPanelctrl.Back);
    }
}
