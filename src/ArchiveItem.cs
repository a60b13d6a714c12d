/*
 * Makes a list entry selectable: Start hooks the Button on the same object to OnClick, which
 * writes Type, str and Name into the archive panel controller and only then calls Refresh, so the
 * panel redraws with the full selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchiveItem : MonoBehaviour
{
    /// <summary>
    /// 类型
    /// </summary>
    public int Type;

    /// <summary>
    /// STR类型
    /// </summary>
    public int str;

    /// <summary>
    /// 名称
    /// </summary>
    public string Name;

    /// <summary>
    /// 按钮
    /// </summary>
    Button Btn;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.type = Type;
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.str = str;
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Name = Name;
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
    }
}
