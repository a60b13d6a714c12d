/*
 * On click it opens the farm panel and sets its controller's str to this entry's id. It sets Num
 * to the InNum of makegroup at that id, then refreshes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeItem : MonoBehaviour
{
    public Button End;
    public int id;
    public int MaxNum;
    public int type;
    public int output;
    public int state;
    // Start is called before the first frame update
    void Start()
    {
        End = gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }
    private void OnChick()
    {
        UiManager._Instance.InitFarmPanel();
        UiManager._Instance.FarmPanelManager.FarmPanelctrl.str = id;
        // id is used directly as a list index here, so it must lie within makegroup's range.
        UiManager._Instance.FarmPanelManager.FarmPanelctrl.Num = DataManager._Instance.makegroup[id].InNum;
        UiManager._Instance.FarmPanelManager.FarmPanelctrl.Refresh();
    }
}
