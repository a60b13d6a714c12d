/*
 * Repair list entry holding one item's Id, type, durability and icon. On click it copies these
 * onto the repair controller and asks it to show the detail view.
 */
using UnityEngine;
using UnityEngine.UI;


public class RepairItem : MonoBehaviour
{

    public Button End;
    public int Id;
    public int Type;
    public int Dp;
    public int MaxDp;
    public int IconId;
    void Start()
    {
        End = gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }
    /// <summary>
    /// The five values and te = 1 are written before BackTwo and RefreshTwo are called, so both
    /// calls run with this item's data already on the controller.
    /// </summary>
    private void OnChick()
    {
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.Id = Id;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.Type = Type;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.Dp = Dp;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.MaxDp = MaxDp;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.IconId = IconId;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.te = 1;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.BackTwo();
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.RefreshTwo();
    }
}
