using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A listed item of the pack: holds its prop id str and shows the item's details on click; while
/// the storage box is open, a stack in a cell of the box or of the pack beside it moves across
/// instead (BoxPanelCtrl.Move).
/// </summary>
public class PackPanelItem : MonoBehaviour
{
    public int str;
    Button go;
    void Start()
    {
        go = gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }
    void send()
    {
        if (UiManager._Instance.BoxPanel != null && UiManager._Instance.BoxPanel.activeSelf && UiManager._Instance.BoxPanelManager.BoxPanelctrl.Move(transform))
        {
            return;
        }
        Tools.ShowProp(str);
    }
}
