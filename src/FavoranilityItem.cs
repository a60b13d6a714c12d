/*
 * Spends energy (Ep) and, if Prop is set, Num of item Prop, then adds Exp to the friend record
 * whose Id equals Id. When the new total reaches MaxExp, the friend's level becomes Lv + 1 and
 * experience resets to 0. The friendship row for the old level adds its Mv to Mw, and on reaching
 * MaxLv a row with Thing 1 unlocks car 1 and may finish the current guide step. Afterwards the
 * numbers refresh, speech Text shows and the favorability panel closes.
 */
using UnityEngine;
using UnityEngine.UI;
public class FavoranilityItem : MonoBehaviour
{
	

	
	Button OBJ;
	//好感度需求，道具需求，精力需求，增加好感度，需求道具数量
	public int Id, Prop, Ep, Exp, Num, Text, NpcId, Lv, MaxExp,  MaxLv;
	private void Start()
	{
		OBJ = gameObject.GetComponent<Button>();
		OBJ.onClick.AddListener(delegate () { OnChink(); });
	}
	/// <summary>
	/// 完结引导
	/// </summary>
	public void GuideR()
	{
		UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
		Tools.UpdateAccount(DataManager._Instance.Curret);
		// GuideR is scheduled by Invoke half a second after a guide step completes; cancelling
		// stops any further pending call.
		CancelInvoke("GuideR");
	}
	void OnChink()
	{
		// Energy is checked before items, and both checks return before anything is spent.
		if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep)
		{
			//精力不足
			Tools.HinPanel(Tools.StrHin(513));
			return;
		}
		//需求道具？
		if (Prop > 0)
		{
			//需求道具数量
			if (!Tools.PlayerPackMackNumber(Prop, Num))
			{
				//所需道具不足
				Tools.HinPanel(Tools.StrHin(511));
			    return;
			}
			else
			{
				//消耗道具
				Tools.PlayerCosProp(Prop, Num);
			}
		}
		//扣除精力
		UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - Ep;
		//好感度等级加1
		for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
		{
			if (UiManager._Instance.playerdata.Frienddata[i].Id == Id)
			{
				// Example: stored Exp 80 plus Exp 30 with MaxExp 100 gives 110, a level-up; the
				// extra 10 is dropped because Exp resets to 0.
				int ui = (UiManager._Instance.playerdata.Frienddata[i].Exp + Exp);
				//增加好感度
				if (ui >= MaxExp)
				{
					//溢出
					UiManager._Instance.playerdata.Frienddata[i].Exp = 0;
					// The new level comes from this item's Lv field, not the stored record, so Lv
					// must match the friend's current level.
					UiManager._Instance.playerdata.Frienddata[i].Lv = Lv + 1;
					for (int y = 0; y < DataManager._Instance.friendship.Count; y++)
					{
						// The reward row matched is the one for the level just left.
						if (DataManager._Instance.friendship[y].FriendId == Id && DataManager._Instance.friendship[y].Lv == Lv)
						{
							//增加一次解锁沥量
							UiManager._Instance.playerdata.AcctonArchive[0].Mw = UiManager._Instance.playerdata.AcctonArchive[0].Mw + DataManager._Instance.friendship[y].Mv;
							if (UiManager._Instance.playerdata.Frienddata[i].Lv == MaxLv && DataManager._Instance.friendship[y].Thing == 1)
							{
								for (int t = 0; t < UiManager._Instance.playerdata.AcctonCar.Count; t++)
								{
									if (UiManager._Instance.playerdata.AcctonCar[t].Id == 1)
									{
										//判断车子是否已经开启
										if (UiManager._Instance.playerdata.AcctonCar[t].State == 2)
										{
											// If the car is already unlocked, no message is shown
											// and the guide is left alone.
											break;
										}
										else
										{
											//解锁车子
											UiManager._Instance.playerdata.AcctonCar[t].State = 2;
											Tools.HinPanel(Tools.StrHin(701));
											//埋点完成
											for (int s = 0; s < DataManager._Instance.guide.Count; s++)
											{
												if (DataManager._Instance.guide[s].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
												{
													// Only a guide step of Type 8, ObjId 4 and PropID 1
													// completes here: GuidePar resets, the mission for
													// the old id ends, GuideId advances and the next
													// mission begins.
													if (DataManager._Instance.guide[s].Type == 8 && DataManager._Instance.guide[s].ObjId == 4 && DataManager._Instance.guide[s].PropID == 1)
													{
														Tools.HinPanel(Tools.StrHin(619));
														Debug.Log("k");

														UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
														TDGAMission.OnCompleted((UiManager._Instance.playerdata.AcctonArchive[0].GuideId).ToString());
														UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
														//开始埋点
														TDGAMission.OnBegin((UiManager._Instance.playerdata.AcctonArchive[0].GuideId).ToString());
														Invoke("GuideR", 0.5f);
													}
													break;
												}
											}
											break;
										}
									}
								}
							}
							break;
						}

					}
					// Keeps this item's Lv in step, so a second click counts from the new level.
					Lv = UiManager._Instance.playerdata.Frienddata[i].Lv;
					//亲密度领取
					Tools.UpdateAccount(DataManager._Instance.Curret);
				}
				else
				{
					// A negative Exp can lower experience; the result is floored at 0.
					if (ui < 0)
					{
						UiManager._Instance.playerdata.Frienddata[i].Exp = 0;
					}
					else
					{
						UiManager._Instance.playerdata.Frienddata[i].Exp = ui;
					}


				}
				//增加日记
				UiManager._Instance.playerdata.Frienddata[i].AskId = UiManager._Instance.playerdata.Frienddata[i].AskId + 1;
				break;

			}
		}
		//刷新数值
		UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

		//选择文本
		Tools.HinSpeakPanel(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go, Text);
		//关闭好感度界面
		UiManager._Instance.FavorabilityPanelManager.FavorabilityPanelctrl.Back();

	}

}
