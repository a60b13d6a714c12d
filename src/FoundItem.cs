using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A map in the Found list: str is the map Id and type its Type; a click chooses it.
/// </summary>
public class FoundItem : MonoBehaviour
{
	public int str, type;
	Button Btn;
	private void Start()
	{
		Btn = gameObject.GetComponent<Button>();
		Btn.onClick.AddListener(delegate () { OnClick(); });
	}
	public void OnClick()
	{
		UiManager._Instance.FoundPanelManager.FoundPanelctrl.ID = str;
		UiManager._Instance.FoundPanelManager.FoundPanelctrl.type = type;
		UiManager._Instance.FoundPanelManager.FoundPanelctrl.Refresh();
	}
}
