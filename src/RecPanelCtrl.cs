/*
 * Runs the recruit panel for one NPC. The caller sets Npc and NpcID, then calls Refresh, which
 * finds the NPC's family entry, fills the price texts, adds one work item per matching famwork row
 * and decides isOK from the player's completed list. RecNpc then checks isOK, Gold and the
 * player's gold. For the matching myfamily entry it marks state 1, charges Gold and may advance
 * the guide step, then calls Over. Over releases the NPC and the player's movement target, saves
 * the account and calls Back, which clears the selection and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RecPanelCtrl : MonoBehaviour
{
    public RecPanelManager RecPanelmanager;
    public GameObject Npc;
    public int NpcID;
    /// <summary>
    /// Recruit price, copied from the family entry's RecGold by Refresh; RecNpc does nothing while
    /// it is 0, which is what Back restores.
    /// </summary>
    public int Gold;
    /// <summary>
    /// Id of the family entry found by Refresh, matched against myfamily ids in RecNpc; Back does
    /// not reset it.
    /// </summary>
    public int RecID;
    /// <summary>
    /// Set only by Refresh and cleared by Back; if no completed entry has the family's BedReB id,
    /// Refresh leaves the earlier value in place.
    /// </summary>
    bool isOK;

    public void Init()
    {
        RecPanelmanager = gameObject.GetComponent<RecPanelManager>();
    }

    /// <summary>
    /// Clearing Gold here makes a later RecNpc call stop at its Gold &gt; 0 check until Refresh
    /// runs again.
    /// </summary>
    public void Back()
    {
        Gold = 0;
        NpcID = 0;
        Npc = null;
        isOK = false;
        gameObject.SetActive(false);
    }

    void CL()  //清缓存
    {
        RecPanelmanager.RecPanelview.PGold.text = null;
        RecPanelmanager.RecPanelview.Name.text = null;
        RecPanelmanager.RecPanelview.Gold.text = null;
        // Destroy takes effect after the current frame, so childCount stays the same during the
        // loop and every index is still valid.
        for (int i = 0; i < RecPanelmanager.RecPanelview.Work.transform.childCount; i++)  //销毁兄弟
        {
            Destroy(RecPanelmanager.RecPanelview.Work.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Uses Npc before Back sets it to null, so Back has to stay the last call.
    /// </summary>
    public void Over()
    {
        Npc.gameObject.transform.GetComponent<CapsuleCollider>().enabled = false;
        Npc.gameObject.transform.GetComponent<NpcMoveAi>().OverRec();
        UiManager._Instance.player.gameObject.transform.GetComponent<PlayerMoveAi>().go = null;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Back();
    }

    public void Refresh()
    {
        CL();
        // Stops at the first family entry whose CNpcID equals NpcID; if none matches, the panel
        // stays cleared and RecID and Gold keep their old values.
        for (int i = 0; i < DataManager._Instance.family.Count; i++)
        {
            if (DataManager._Instance.family[i].CNpcID == NpcID)
            {
                RecID = DataManager._Instance.family[i].Id;
                Gold = DataManager._Instance.family[i].RecGold;
                RecPanelmanager.RecPanelview.PGold.text = Tools.StrHin(750)+ DataManager._Instance.family[i].PayGold.ToString();
                RecPanelmanager.RecPanelview.Name.text = Tools.StrHin(DataManager._Instance.family[i].NameTX);
                RecPanelmanager.RecPanelview.Gold.text = Tools.StrHin(749)+ DataManager._Instance.family[i].RecGold.ToString();
                // Only the first completed entry with the family's BedReB id decides isOK: true
                // when its Npcid equals the family's Bed, false otherwise.
                for (int a = 0; a < UiManager._Instance.playerdata.completed.Count; a++)
                {
                    if (UiManager._Instance.playerdata.completed[a].Id == DataManager._Instance.family[i].BedReB)
                    {
                        if (UiManager._Instance.playerdata.completed[a].Npcid == DataManager._Instance.family[i].Bed)
                        {
                            isOK = true;
                            break;
                        }
                        else
                        {
                            isOK = false;
                            break;
                        }
                    }
                }
                // Adds one Prop item under Work for each famwork row whose Id equals the family
                // Type, so three matching rows give three icons.
                for (int j = 0; j < DataManager._Instance.famwork.Count; j++)
                {
                    if (DataManager._Instance.famwork[j].Id == DataManager._Instance.family[i].Type)
                    {
                        var man = GameObject.Instantiate(RecPanelmanager.RecPanelview.Prop, RecPanelmanager.RecPanelview.Work.transform);
                        man.transform.Find("icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.famwork[j].PropId));
                        man.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.famwork[j].PropId));
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Called 0.5 s after a guide step finishes; it refreshes the diary, saves, and cancels any
    /// GuideR calls still pending.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        CancelInvoke("GuideR");
    }

    public void RecNpc()
    {
        if (!isOK)
        {
            Tools.HinPanel(Tools.StrHin(748));
            return;
        }
        // With Gold or RecID at 0 nothing happens, and Over is not called either.
        if (Gold > 0&&RecID>0)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < Gold)
            {
                Tools.HinPanel(Tools.StrHin(516));
                return;
            }
            for (int i = 0; i < UiManager._Instance.playerdata.myfamily.Count; i++)
            {
                if (UiManager._Instance.playerdata.myfamily[i].Id == RecID)
                {
                    // Only a state 0 entry is charged and moved to state 1; the breaks end the
                    // search at the first entry with this id, whatever its state.
                    if (UiManager._Instance.playerdata.myfamily[i].state == 0)
                    {
                        UiManager._Instance.playerdata.myfamily[i].state = 1;
                        UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - Gold;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                        for (int j = 0; j < DataManager._Instance.guide.Count; j++)
                        {
                            if (DataManager._Instance.guide[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                            {
                                // Guide steps of type 18 aimed at this RecID finish here: progress
                                // resets, the finished id is reported as completed, GuideId goes
                                // up by one and the new id is reported as begun.
                                if (DataManager._Instance.guide[j].Type == 18&&RecID== DataManager._Instance.guide[j].ObjId)
                                {
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                    TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    Invoke("GuideR", 0.5f);
                                }
                                break;
                            }
                        }
                              
                        break;
                    }
                    break;
                }
            }
            // Reached whenever the price checks pass, whether or not a state 0 entry was found and
            // charged.
            Over();
        }
    }
}
