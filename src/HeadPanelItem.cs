using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One face of the avatar picker; str is its icon id.
/// </summary>
public class HeadPanelItem : MonoBehaviour
{
    public Button End;
    public int str;
    void Start()
    {
        End = gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }
    public void OnChick()
    {
        UiManager._Instance.playerdata.Face = str;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.HeadPanelManager.HeadPanelctrl.Back();
    }
}
