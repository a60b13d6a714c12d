/*
 * Shows one mail in detail and applies the player's answer to it. The Id, State and orderNum
 * fields must be set before Refresh or RefreshB runs. Refresh reads Id as an innmenu row (an order
 * with a prop cost and a gold reward, answered by OnMail or OffMail). RefreshB reads it as a task
 * row (answered by OnMailB or OffMailB, removed by DelMail). Opening a mail in state 0 moves it to
 * 1, OnMailB sets 2, OffMailB sets 3, and inn answers remove the mail outright.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailPanelCtrl : MonoBehaviour
{
    public MailPanelManager MailPanelmanager;
    /// <summary>
    /// Id of the innmenu or task row this mail refers to; 0 means no mail is loaded.
    /// </summary>
    public int Id;
    /// <summary>
    /// Local copy of the mail's state, set together with the stored mail whenever this class
    /// changes it.
    /// </summary>
    public int State;
    /// <summary>
    /// Identifies a single inn mail; OnMail, OffMail and Refresh find the stored mail by it rather
    /// than by Id.
    /// </summary>
    public int orderNum;
    public void Init()
    {
        MailPanelmanager = gameObject.GetComponent<MailPanelManager>();
    }
    public void Back()
    {
        // Zeroing Id makes a later Refresh or RefreshB close the panel instead of showing stale
        // data.
        Id = 0;
        State = 0;
        orderNum = 0;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds the task with this id to the player's list with State 1 and Number 0. Nothing changes
    /// if the player already has that task or the task table has no such id.
    /// </summary>
    public void OnTask(int id)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++)//是否存在
        {
            if (UiManager._Instance.playerdata.PlayrTask[i].Id == id)
            {
                return;
            }
        }
        for (int j = 0; j < DataManager._Instance.task.Count; j++)
        {
            if (DataManager._Instance.task[j].Id == id)//获取任务
            {
                PlayrTask playrTask = new PlayrTask();
                playrTask.Id = id;
                playrTask.State = 1;
                playrTask.Number = 0;
                UiManager._Instance.playerdata.PlayrTask.Add(playrTask);
                return;
            }
        }
    }

    public void OnMailB()
    {
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            // Only the first mail with this Id is changed, and the task with the same Id is given
            // to the player in the same step.
            if (UiManager._Instance.playerdata.maildata[i].Id == Id)
            {
                UiManager._Instance.playerdata.maildata[i].state = 2;
                State = 2;
                OnTask(Id);
                break;
            }
        }
        // RefreshB runs even when no mail matched, and then redraws with the unchanged State.
        RefreshB();
    }

    public void OffMailB()
    {
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].Id == Id)
            {
                // Unlike OnMailB, this only marks state 3; no task is added.
                UiManager._Instance.playerdata.maildata[i].state = 3;
                State = 3;
                break;
            }
        }
        RefreshB();
    }

    public void DelMail()
    {
        // A task mail can be removed only when the player's task with the same Id has State 3;
        // otherwise hint 630 is shown. If no mail has this Id, or the player has no such task,
        // nothing happens.
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].Id == Id)
            {
                for (int j = 0; j < UiManager._Instance.playerdata.PlayrTask.Count; j++)
                {
                    if (UiManager._Instance.playerdata.PlayrTask[j].Id == UiManager._Instance.playerdata.maildata[i].Id)
                    {
                        if (UiManager._Instance.playerdata.PlayrTask[j].State == 3)
                        {
                            // Removing inside the loop causes no skipped items because the method
                            // returns right after.
                            UiManager._Instance.playerdata.maildata.Remove(UiManager._Instance.playerdata.maildata[i]);
                            UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
                            Back();
                            return;
                        }
                        else
                        {
                            Tools.HinPanel(Tools.StrHin(630));
                            return;
                        }
                    }
                }
                break;
            }
        }
    }

    public void OnMail()
    {
        // Pays out an inn order. If the player holds at least PropNum of PropId and has power, the
        // order costs 1 power plus the props, and grants 2 exp (only below MaxLV), 1 Mw and the
        // row's Gold.
        for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
        {
            if (DataManager._Instance.innmenu[i].Id == Id)//进入客栈
            {
                if (Tools.PropNum(DataManager._Instance.innmenu[i].PropId) < DataManager._Instance.innmenu[i].PropNum)//条件未完成
                {
                    Tools.HinPanel(Tools.StrHin(511));
                    return;
                }
                // Both checks come before anything is spent, so a failed check costs nothing and
                // the mail stays in place.
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < 1)//不足体力
                {
                    Tools.HinPanel(Tools.StrHin(513));
                    return;
                }
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - 1;//减少体力

                if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Exp += 2;
                    Tools.HinExpPanel(Tools.StrHin(107) + "+" + 2);
                    Tools.PlayerIncreaseExp();
                }//增加经验
                Tools.PlayerCosProp(DataManager._Instance.innmenu[i].PropId, DataManager._Instance.innmenu[i].PropNum);//扣除道具
                UiManager._Instance.playerdata.AcctonArchive[0].Mw = UiManager._Instance.playerdata.AcctonArchive[0].Mw + 1;
                UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold + DataManager._Instance.innmenu[i].Gold;
                UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                break;
            }
        }
        // Reached after a payout, or when no innmenu row has this Id; in that second case the mail
        // is removed without any reward.
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].orderNum == orderNum)
            {
                UiManager._Instance.playerdata.maildata.Remove(UiManager._Instance.playerdata.maildata[i]);
                UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
                Back();
                break;
            }
        }
    }

    public void OffMail()
    {
        // Declining removes the mail and takes back 1 Mw, never going below 0.
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].orderNum == orderNum)
            {
                UiManager._Instance.playerdata.maildata.Remove(UiManager._Instance.playerdata.maildata[i]);
                if (UiManager._Instance.playerdata.AcctonArchive[0].Mw > 0)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Mw = UiManager._Instance.playerdata.AcctonArchive[0].Mw - 1;
                }
                UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
                Back();
                break;
            }
        }
    }
    /// <summary>
    /// Clears the header fields so that a mail whose Id has no innmenu row shows blanks rather than
    /// the previous mail's data.
    /// </summary>
    private void Expurgate()
    {
        MailPanelmanager.MailPanelview.HeadIcon.sprite = null;
        MailPanelmanager.MailPanelview.Name.text = "";
        MailPanelmanager.MailPanelview.MailText.text = "";
        MailPanelmanager.MailPanelview.MailGold.text = "";
    }

    public void Refresh()
    {
        // Id 0 means nothing is loaded (Back has run), so the panel closes.
        if (Id == 0)
        {
            Back();
            return;
        }
        Expurgate();
        for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
        {
            if (DataManager._Instance.innmenu[i].Id == Id)
            {
                // Header: the required prop's icon, its name followed by "× count", fixed text
                // 692, and a gold line built from texts 691 and 106 around the row's Gold.
                MailPanelmanager.MailPanelview.HeadIcon.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.innmenu[i].PropId));
                MailPanelmanager.MailPanelview.Name.text = Tools.StrHin(Tools.PropName(DataManager._Instance.innmenu[i].PropId)) + " × " + DataManager._Instance.innmenu[i].PropNum.ToString();
                MailPanelmanager.MailPanelview.MailText.text = Tools.StrHin(692);
                MailPanelmanager.MailPanelview.MailGold.text = Tools.StrHin(691) + DataManager._Instance.innmenu[i].Gold.ToString() + Tools.StrHin(106);
                // On first viewing, the stored mail with this orderNum and the local State both
                // become 1, so the checks below show the ON/OFF answer buttons.
                if (State == 0)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.maildata.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.maildata[j].orderNum== orderNum)
                        {
                            UiManager._Instance.playerdata.maildata[j].state = 1;
                            this.State = 1;
                            break;
                        }
                    }
                }



                // State 1 offers ON/OFF. States 2 and 3 hide them and show Del with result text
                // 627 or 628. Any other value leaves the buttons as they were.
                if (State == 1)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(false);

                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.text = null;
                }
                else if (State == 2)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(true);

                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(627);
                }
                else if (State == 3)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(true);

                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(628);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Works like Refresh but for task mails: the header comes from the task row's NpcIcon, NpcName
    /// and TipsTX, and the stored mail is found by Id instead of orderNum.
    /// </summary>
    public void RefreshB()
    {
        if (Id == 0)
        {
            Back();
            return;
        }

        for (int i = 0; i < DataManager._Instance.task.Count; i++)
        {
            if (DataManager._Instance.task[i].Id == Id)
            {
                MailPanelmanager.MailPanelview.HeadIcon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.task[i].NpcIcon);
                MailPanelmanager.MailPanelview.Name.text = Tools.StrHin(DataManager._Instance.task[i].NpcName);
                MailPanelmanager.MailPanelview.MailText.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                // A task mail opened for the first time moves from state 0 to 1 here, so it shows
                // the ON/OFF buttons.
                if (State == 0)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.maildata.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.maildata[j].Id == Id)
                        {
                            UiManager._Instance.playerdata.maildata[j].state = 1;
                            this.State = 1;
                            break;
                        }
                    }
                }



                if (State == 1)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(false);

                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.text = null;
                }
                else if (State == 2)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(true);

                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(627);
                }
                else if (State == 3)
                {
                    MailPanelmanager.MailPanelview.Del.gameObject.SetActive(true);
                    MailPanelmanager.MailPanelview.Text.gameObject.SetActive(true);

                    MailPanelmanager.MailPanelview.ON.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.OFF.gameObject.SetActive(false);
                    MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(628);
                }
                break;
            }
        }
    }
}
