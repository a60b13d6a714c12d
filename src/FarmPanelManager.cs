/*
 * Sets up the field panel by adding and initializing its controller, then its view, on this
 * GameObject.
 */
using UnityEngine;

//田界面
public class FarmPanelManager : MonoBehaviour
{
    public FarmPanelCtrl FarmPanelctrl;
    public FarmPanelView FarmPanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        FarmPanelctrl = gameObject.AddComponent<FarmPanelCtrl>();
        FarmPanelctrl.Init();
        FarmPanelview = gameObject.AddComponent<FarmPanelView>();
        FarmPanelview.Init();
    }
}
