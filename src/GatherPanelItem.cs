/*
 * On click, puts ID in the slot chosen by str: 1 clothing, 2 car, 3 pet, 4 background, and any
 * other value clears Tool. Disabled (stade 1) or empty (str 0) entries do nothing. Choosing the
 * current clothing, car or background again returns with no refresh, while choosing the current
 * pet removes it. After a change, the portrait, the warehouse list for str, the main panel, outfit
 * and rate are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GatherPanelItem : MonoBehaviour
{
	/// <summary>
	/// 启用按钮
	/// </summary>
	public Button End;
	/// <summary>
	/// 装备类型，是否启用
	/// </summary>
	public int str, stade;
	public int ID;
	private void Start()
	{
		// At Start, End is replaced by this object's own Button.
		End = gameObject.GetComponent<Button>();
		End.onClick.AddListener(delegate () { OnChick(); });
	}
	public void OnChick()
	{
		if (stade == 1)
		{
			//未启用
			return;
		}
		if (str == 0)
		{
			//空
			return;
		}
		if (str == 1)
		{
			//衣服
			if (UiManager._Instance.playerdata.AcctonArchive[0].Clothing == ID)
			{
				return;
			}
			else
			{
				UiManager._Instance.playerdata.AcctonArchive[0].Clothing = ID;
			}
		}
		else if ( str == 2)
		{
			//车子
			if (UiManager._Instance.playerdata.AcctonArchive[0].Car == ID)
			{
				return;
			}
			else
			{
				UiManager._Instance.playerdata.AcctonArchive[0].Car = ID;
			}
		}
		else if (str == 3)
		{
			//宠物
			if (UiManager._Instance.playerdata.AcctonArchive[0].Pet == ID)
			{
				//如果相同则取消
				UiManager._Instance.playerdata.AcctonArchive[0].Pet = 0;
				//取消宠物
				Tools.GeneratePet(UiManager._Instance.playerdata.AcctonArchive[0].Pet);
			}
			else
			{
				//如果不同则替换
				UiManager._Instance.playerdata.AcctonArchive[0].Pet = ID;
				for (int i = 0; i < DataManager._Instance.pet.Count; i++)
				{
					if (DataManager._Instance.pet[i].Id == ID)
					{
						// Petgrid only grows: it is raised to the pet's PetExtent when smaller and
						// is not lowered here, even when a pet is removed.
						if (UiManager._Instance.playerdata.AcctonArchive[0].Petgrid < DataManager._Instance.pet[i].PetExtent)
						{
							//设置宠物格子
							UiManager._Instance.playerdata.AcctonArchive[0].Petgrid = DataManager._Instance.pet[i].PetExtent;
						}
						break;
					}
				}
				//生成宠物
				Tools.GeneratePet(UiManager._Instance.playerdata.AcctonArchive[0].Pet);
			}
			
		}
		else if (str == 4)
		{
			//设置背景
			if (UiManager._Instance.playerdata.AcctonArchive[0].Back == ID)
			{
				return;
			}
			else
			{
				UiManager._Instance.playerdata.AcctonArchive[0].Back = ID;
			}
		}
		else
		{
			//卸下工具
			UiManager._Instance.playerdata.AcctonArchive[0].Tool = 0;
		}
		//刷新立绘
		UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
		//刷新仓库
		UiManager._Instance.GatherPanelManager.GatherPanelctrl.Refresh(str);
		//刷新主界面
		UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
		//更换换装
		Tools.PlayerHZ();
		//更换利率
		Tools.PlayerHurt();
	}
}
