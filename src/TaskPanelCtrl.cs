/*
 * Drives the task dialog for whichever NPC the player is targeting. Refresh reads the target,
 * clears the old selection, and picks one task plus a mode code Te by priority: a task ready to
 * hand in to this NPC, then one in progress that this NPC gave, then a new task it offers.
 * TakeTask, the button handler, acts on Te: it adds the task to the player's list, just closes the
 * panel, or completes the task, pays out and re-runs Refresh. Init must run before any method that
 * touches the view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaskPanelCtrl : MonoBehaviour
{
    public TaskPanelManager TaskPanelmanager;
    public int NpcId;
    public int NowTaskId;
    /// <summary>
    /// Mode set by Refresh: 0 nothing to do, 1 accept, 2 in progress, 3 hand in. NowTaskId 0
    /// likewise means no task is selected.
    /// </summary>
    public int Te;
    public void Init() {
        TaskPanelmanager = gameObject.GetComponent<TaskPanelManager>();
    }
    public void Back() {
        gameObject.SetActive(false);
    }
    public void TakeTask() {
        // Te 0 is what Refresh leaves when the NPC has nothing to offer, so the button then does
        // nothing.
        if (Te==0) {
            return;
        }
        if (Te == 1) {//接任务
            for (int i = 0; i < DataManager._Instance.task.Count; i++) {
                if(DataManager._Instance.task[i].Id== NowTaskId) {
                    PlayrTask nextDialogue00 = new PlayrTask();
                    nextDialogue00.Id = DataManager._Instance.task[i].Id;
                    // Task Type decides the starting State: type 1 starts at 1 and type 2 at 2.
                    // Refresh offers hand-in only for State 2, so a type 2 task is offered for
                    // hand-in at its EndNpc right after acceptance. Any other type leaves State as
                    // the new object holds it.
                    if (DataManager._Instance.task[i].Type==1) {
                        nextDialogue00.State = 1;
                    }else if(DataManager._Instance.task[i].Type == 2) {
                        nextDialogue00.State = 2;
                    }                   
                    nextDialogue00.Number = 0;
                    UiManager._Instance.playerdata.PlayrTask.Add(nextDialogue00);
                    // The accepted task becomes the one the main panel guides toward, replacing
                    // any previous guide task.
                    UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask= DataManager._Instance.task[i].Id;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                    Tools.HinPanel(Tools.StrHin(618));
                    break;
                }
            }           
            Back();
         
        } else if (Te == 2) {//继续任务
            Back();
            
        } else if (Te == 3) {//完成任务
            
            // Finds the player's entry for NowTaskId, then its table row. Each loop breaks right
            // after acting, so removing entry i below cannot shift an index that is still in use.
            for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++) {
                if (UiManager._Instance.playerdata.PlayrTask[i].Id == NowTaskId) {
                    for (int u = 0; u < DataManager._Instance.task.Count; u++) {
                        if (DataManager._Instance.task[u].Id == UiManager._Instance.playerdata.PlayrTask[i].Id) {
                            // Type 1 tasks complete without any check and pay out through Reward,
                            // which looks NowTaskId up again.
                            if (DataManager._Instance.task[u].Type == 1) {
                                UiManager._Instance.playerdata.PlayrTask[i].State = 3;
                                Reward();
                                // If the finished task was the guided one, the guide moves to the
                                // first entry in the player's list not at State 3, or to 0 when
                                // all are done. The entry just finished is already at 3, so it is
                                // skipped.
                                if (DataManager._Instance.task[u].Id == UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask) {
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask = 0;
                                    for (int p = 0; p < UiManager._Instance.playerdata.PlayrTask.Count; p++) {
                                        if (UiManager._Instance.playerdata.PlayrTask[p].State != 3) {
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask = UiManager._Instance.playerdata.PlayrTask[p].Id;
                                            break;
                                        }
                                    }
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                }
                                // Loop 1 drops the entry entirely, so isTask becomes false and
                                // Refresh can offer the task again, but isTaskPass no longer
                                // counts it as passed.
                                if (DataManager._Instance.task[u].Loop==1) {
                                    UiManager._Instance.playerdata.PlayrTask.Remove(UiManager._Instance.playerdata.PlayrTask[i]);
                                }                                
                                break;
                            } else if (DataManager._Instance.task[u].Type == 2) {//拿物品
                                // Type 2 needs PropNum of PropId in the pack. The items are
                                // consumed, and gold and experience are added here directly rather
                                // than through Reward.
                                if (Tools.PlayerPackMackNumber(DataManager._Instance.task[u].PropId, DataManager._Instance.task[u].PropNum)) {
                                    Tools.PlayerCosProp(DataManager._Instance.task[u].PropId, DataManager._Instance.task[u].PropNum);
                                    UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold + DataManager._Instance.task[u].Gold;
                                    UiManager._Instance.playerdata.AcctonArchive[0].Exp += DataManager._Instance.task[u].Exp;
                                    UiManager._Instance.playerdata.PlayrTask[i].State = 3;
                                    if (DataManager._Instance.task[u].Id == UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask) {
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask = 0;
                                        for (int p = 0; p < UiManager._Instance.playerdata.PlayrTask.Count; p++) {
                                            if (UiManager._Instance.playerdata.PlayrTask[p].State != 3) {
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask = UiManager._Instance.playerdata.PlayrTask[p].Id;
                                                break;
                                            }
                                        }
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                    }
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    if (DataManager._Instance.task[u].Loop == 1) {
                                        UiManager._Instance.playerdata.PlayrTask.Remove(UiManager._Instance.playerdata.PlayrTask[i]);
                                    }
                                } else {
                                    // Without enough items, the hint is shown and the method
                                    // returns before Refresh, so the panel keeps its hand-in
                                    // state.
                                    Tools.HinPanel(Tools.StrHin( 617));
                                    return;
                                }
                                break;
                            }
                        }
                    }
                    break;
                }
            }
            // Re-evaluates the same NPC, so after a completion the next task available from it is
            // shown.
            Refresh();
        }
    }
    /// <summary>
    /// Adds the table row's Gold and Exp for NowTaskId to the first account archive and redraws the
    /// main panel. An id with no row changes nothing.
    /// </summary>
    public void Reward() {
        for (int u = 0; u < DataManager._Instance.task.Count; u++) {
            if (DataManager._Instance.task[u].Id == NowTaskId) {
                UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold + DataManager._Instance.task[u].Gold;
                UiManager._Instance.playerdata.AcctonArchive[0].Exp = UiManager._Instance.playerdata.AcctonArchive[0].Exp + DataManager._Instance.task[u].Exp;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                break;
            }
        }
    }
    /// <summary>
    /// True for an entry in any State, so a task is never offered again while its entry exists.
    /// </summary>
    public bool isTask(int TaskId) {
        for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++) {
            if(UiManager._Instance.playerdata.PlayrTask[i].Id== TaskId) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// PassId 0 means no prerequisite; otherwise the prerequisite must be in the player's list at
    /// State 3.
    /// </summary>
    public bool isTaskPass(int TaskId) {
        if (TaskId == 0) {
            return true;
        }
        for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++) {
            if (UiManager._Instance.playerdata.PlayrTask[i].Id == TaskId && UiManager._Instance.playerdata.PlayrTask[i].State==3) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Leaves the button label alone. Refresh rewrites the label in every path that keeps the panel
    /// open.
    /// </summary>
    public void NowEmpty() {
        NpcId = 0;
        NowTaskId = 0;
        Te = 0;
        TaskPanelmanager.TaskPanelview.ShowTips.GetComponent<Text>().text = "";
        TaskPanelmanager.TaskPanelview.PropTips.GetComponent<Text>().text = "";
    }
    public void Refresh() {
        NowEmpty();
        // The panel works only with a target tagged Npc; with no target or any other tag, it
        // closes itself.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go == null) {
            NpcId = 0;
            NowTaskId = 0;
            Te =0;
            Back();
            return;
        }
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.tag!="Npc") {
            NpcId = 0;
            NowTaskId = 0;
            Te = 0;
            Back();
            return;
        }
        NpcId = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.transform.GetComponent<NpcMoveAi>().Id;        
        // First priority: an entry at State 2 whose EndNpc is this NPC gets hand-in mode and the
        // OffTX text.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++) {
            for (int u = 0; u < DataManager._Instance.task.Count; u++) {
                if (UiManager._Instance.playerdata.PlayrTask[i].Id== DataManager._Instance.task[u].Id && UiManager._Instance.playerdata.PlayrTask[i].State == 2 && DataManager._Instance.task[u].EndNpc==NpcId) {
                    NowTaskId = UiManager._Instance.playerdata.PlayrTask[i].Id;                    
                    Te = 3;
                    TaskPanelmanager.TaskPanelview.OBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(614);
                    TaskPanelmanager.TaskPanelview.ShowTips.GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.task[u].OffTX);
                    TaskPanelmanager.TaskPanelview.PropTips.GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.task[u].TipsTX);
                    return;
                }              
            }
        }
        // Second priority: an entry at State 1 that this NPC opened shows its OnTX text as still
        // in progress.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++) {
            for (int u = 0; u < DataManager._Instance.task.Count; u++) {
             if (UiManager._Instance.playerdata.PlayrTask[i].Id == DataManager._Instance.task[u].Id && UiManager._Instance.playerdata.PlayrTask[i].State==1 && DataManager._Instance.task[u].OpenNpc == NpcId) {
                    NowTaskId = UiManager._Instance.playerdata.PlayrTask[i].Id;                   
                    Te =2;
                    TaskPanelmanager.TaskPanelview.OBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(615);
                    TaskPanelmanager.TaskPanelview.ShowTips.GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.task[u].OnTX);
                    TaskPanelmanager.TaskPanelview.PropTips.GetComponent<Text>().text =Tools.StrHin( DataManager._Instance.task[u].TipsTX);
                    return;
                }
            }
        }
        // Last priority: the first table row this NPC opens that meets three conditions: the
        // player's LV is within MinLv to MaxLv inclusive, the task is not in the player's list,
        // and its prerequisite is passed. For example, with MinLv 3 and MaxLv 5, LV 5 qualifies
        // and LV 6 does not.
        for (int i = 0; i < DataManager._Instance.task.Count; i++) {
            if (DataManager._Instance.task[i].OpenNpc == NpcId && UiManager._Instance.playerdata.AcctonArchive[0].LV >= DataManager._Instance.task[i].MinLv && UiManager._Instance.playerdata.AcctonArchive[0].LV <= DataManager._Instance.task[i].MaxLv && isTask(DataManager._Instance.task[i].Id) == false && isTaskPass(DataManager._Instance.task[i].PassId)==true) {
                NowTaskId = DataManager._Instance.task[i].Id;                
                Te =1;
                TaskPanelmanager.TaskPanelview.OBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(616);
                TaskPanelmanager.TaskPanelview.ShowTips.GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.task[i].OnTX);
                TaskPanelmanager.TaskPanelview.PropTips.GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                break;
            }
        }
        // No pass matched, so Te stays 0 and TakeTask will do nothing.
        if (NowTaskId == 0) {
            TaskPanelmanager.TaskPanelview.ShowTips.GetComponent<Text>().text = Tools.StrHin(507);
            TaskPanelmanager.TaskPanelview.OBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(629);
        }
    }    
}
