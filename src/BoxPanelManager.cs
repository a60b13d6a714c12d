/*
 * Sets up the box-opening panel by adding and initializing its controller, then its view, on this
 * GameObject.
 */
using UnityEngine;
//箱子打开界面
public class BoxPanelManager : MonoBehaviour
{
    public BoxPanelCtrl BoxPanelctrl;
    public BoxPanelView BoxPanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        BoxPanelctrl = gameObject.AddComponent<BoxPanelCtrl>();
        BoxPanelctrl.Init();
        BoxPanelview = gameObject.AddComponent<BoxPanelView>();
        BoxPanelview.Init();
    }
}
