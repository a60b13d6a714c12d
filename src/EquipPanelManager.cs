/*
 * Sets up the equipment panel by adding its controller and view to this GameObject and
 * initializing each, controller first.
 */
using UnityEngine;
//装备界面
public class EquipPanelManager : MonoBehaviour
{
    public EquipPanelCtrl EquipPanelctrl;
    public EquipPanelView EquipPanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        EquipPanelctrl = gameObject.AddComponent<EquipPanelCtrl>();
        EquipPanelctrl.Init();
        EquipPanelview = gameObject.AddComponent<EquipPanelView>();
        EquipPanelview.Init();
    }
}
