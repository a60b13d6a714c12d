/*
 * On click, stores FID as the detail panel's FriendID, then refreshes that panel for this friend
 * and then its item list.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendItem : MonoBehaviour
{
	

	Button OBJ;
	public int FID;
	

	private void Start()
	{
		OBJ = gameObject.GetComponent<Button>();
		OBJ.onClick.AddListener(delegate () { OnChink(); });
	}
	void OnChink()
	{
		UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.FriendID = FID;
		//刷新详情界面
		UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.RefreshF(FID);
		UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.RefreshItem();
	}
}
