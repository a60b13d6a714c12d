/*
 * Talent list entry that, on click, sets up the JiePanel through UiManager and then refreshes it
 * for this entry's ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalentItem : MonoBehaviour
{
    public Button End;
    public int ID;
    void Start()
    {
        End = gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }
    public void OnChick()
    {
        UiManager._Instance.InitJiePanel();
        UiManager._Instance.JiePanelManager.JiePanelctrl.Refresh(ID);
    }
}
