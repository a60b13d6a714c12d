/*
 * Init builds the inventory panel out of two new components on this object, a controller and a
 * view, each initialised as added.
 */
using UnityEngine;

public class InventoryPanelManager : MonoBehaviour
{
    public InventoryPanelCtrl InventoryPanelctrl;
    public InventoryPanelView InventoryPanelview;
    public void Init()
    {
        InventoryPanelctrl = gameObject.AddComponent<InventoryPanelCtrl>();
        InventoryPanelctrl.Init();
        InventoryPanelview = gameObject.AddComponent<InventoryPanelView>();
        InventoryPanelview.Init();
    }
}
