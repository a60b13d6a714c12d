/*
 * Sets up the enter and exit panel by adding and initializing its controller, then its view, on
 * this GameObject.
 */
using UnityEngine;

//出入界面
public class EntPanelManager : MonoBehaviour
{
    public EntPanelCtrl EntPanelctrl;
    public EntPanelView EntPanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        EntPanelctrl = gameObject.AddComponent<EntPanelCtrl>();
        EntPanelctrl.Init();
        EntPanelview = gameObject.AddComponent<EntPanelView>();
        EntPanelview.Init();
    }
}
