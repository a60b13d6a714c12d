/*
 * Drives the panel where the player entrusts a work task to a family NPC and later collects its
 * product. Npc and NpcID come from outside; Refresh maps NpcID to a family row, then reads the
 * player's matching myfamily entry. State 1 with buff 0 lists work choices, state 2 with a stored
 * prop shows the finished product, and anything else closes the panel. ConProp records the chosen
 * work, EntNpc pays for it and moves the entry to state 2, and AddProp moves the product into the
 * pack and sets state 3. Both paying and collecting can advance the guide and schedule GuideR.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class EntPanelCtrl : MonoBehaviour
{
    public EntPanelManager EntPanelmanager;
    /// <summary>
    /// These must be set before Refresh; this class only reads them and clears them in Back.
    /// </summary>
    public GameObject Npc;
    public int NpcID;
    /// <summary>
    /// Id of the family row matched in Refresh; EntNpc uses it to look up the pay and the player's
    /// myfamily entry.
    /// </summary>
    public int RecID;
    /// <summary>
    /// Work prop and count picked through ConProp. PropM 0 means nothing is picked, and EntNpc only
    /// shows a hint then.
    /// </summary>
    public int PropM;
    public int PropMN;

    /// <summary>
    /// Id of a myfamily entry in state 2, set only by Refresh; AddProp does nothing while it is 0.
    /// </summary>
    public int FamID;
    public void Init()
    {
        EntPanelmanager = this.gameObject.GetComponent<EntPanelManager>();
    }
    public void Back()
    {
        PropM = 0;
        PropMN = 0;
        FamID=0;
        RecID=0;
        NpcID = 0;
        Npc = null;
        this.gameObject.SetActive(false);
    }
    void CL()
    {
        // Empties the texts and destroys work items left from an earlier Refresh. Destruction is
        // deferred to frame end, so the loop count stays valid.
        EntPanelmanager.EntPanelview.Name.text = null;
        EntPanelmanager.EntPanelview.PGold.text = null;
        EntPanelmanager.EntPanelview.PropN.text = null;
        for (int i = 0; i < EntPanelmanager.EntPanelview.Work.transform.childCount; i++)
        {
            Destroy(EntPanelmanager.EntPanelview.Work.transform.GetChild(i).gameObject);
        }
    }
    public void Refresh()
    {
        CL();
        for (int i = 0; i < DataManager._Instance.family.Count; i++)
        {
            // Only the first family row whose NpcID matches is used. If none matches, the panel
            // keeps the cleared texts.
            if (DataManager._Instance.family[i].NpcID == NpcID)
            {
                RecID = DataManager._Instance.family[i].Id;
                EntPanelmanager.EntPanelview.Name.text = Tools.StrHin(DataManager._Instance.family[i].NameTX);
                for (int j = 0; j < UiManager._Instance.playerdata.myfamily.Count; j++)
                {
                    if (UiManager._Instance.playerdata.myfamily[j].Id == RecID)
                    {
                        // Work is offered only for state 1 with buff 0. A nonzero buff, which
                        // AddProp sets, sends the entry to the closing branch below.
                        if (UiManager._Instance.playerdata.myfamily[j].state == 1 && UiManager._Instance.playerdata.myfamily[j].buff == 0)
                        {
                            EntPanelmanager.EntPanelview.EntBg.SetActive(true);
                            EntPanelmanager.EntPanelview.ProBg.SetActive(false);
                            // Every famwork row whose Id equals the family Type becomes a
                            // selectable item. Its EntItem holds the prop and a count from MinN up
                            // to MaxN - 1, rerolled on each Refresh, and its mc marker starts
                            // hidden.
                            for (int f = 0; f < DataManager._Instance.famwork.Count; f++)
                            {
                                if (DataManager._Instance.famwork[f].Id == DataManager._Instance.family[i].Type)
                                {
                                    GameObject item = (GameObject)Instantiate(EntPanelmanager.EntPanelview.WorkP, EntPanelmanager.EntPanelview.Work.transform);
                                    item.transform.Find("icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.famwork[f].PropId));
                                    item.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.famwork[f].PropId));
                                    item.transform.Find("mc").gameObject.SetActive(false);
                                    item.AddComponent<EntItem>();
                                    item.GetComponent<EntItem>().Prop = DataManager._Instance.famwork[f].PropId;
                                    item.GetComponent<EntItem>().PropN = UnityEngine.Random.Range(DataManager._Instance.famwork[f].MinN, DataManager._Instance.famwork[f].MaxN);
                                }
                            }
                            EntPanelmanager.EntPanelview.PGold.text = Tools.StrHin(749) + DataManager._Instance.family[i].PayGold.ToString();
                            break;
                        }
                        else if (UiManager._Instance.playerdata.myfamily[j].state == 2 && UiManager._Instance.playerdata.myfamily[j].Prop != 0)
                        {
                            // State 2 with a stored prop means the work is done. FamID is kept
                            // here so AddProp can find this entry.
                            EntPanelmanager.EntPanelview.EntBg.SetActive(false);
                            EntPanelmanager.EntPanelview.ProBg.SetActive(true);
                            FamID = UiManager._Instance.playerdata.myfamily[j].Id;
                            EntPanelmanager.EntPanelview.Prop.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(UiManager._Instance.playerdata.myfamily[j].Prop));
                            EntPanelmanager.EntPanelview.PropN.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.myfamily[j].Prop)) + " x " + UiManager._Instance.playerdata.myfamily[j].PropN.ToString();
                            break;
                        }
                        else
                        {
                            // Any other state closes the panel, which also clears the NPC fields.
                            Back();
                            break;
                        }
                    }
                }
                break;
                
            }
        }
    }

    /// <summary>
    /// Stores the pick and shows the mc marker only on the work item whose prop matches, hiding it
    /// on the rest. Every child must carry an EntItem, which Refresh adds to each item it creates.
    /// </summary>
    public void ConProp(int Prop,int PropN)
    { 
        PropM = Prop;
        PropMN = PropN;
        for(int i=0;i < EntPanelmanager.EntPanelview.Work.transform.childCount;i++)
        {
            if(EntPanelmanager.EntPanelview.Work.transform.GetChild(i).GetComponent<EntItem>().Prop == PropM)
            {
                
                EntPanelmanager.EntPanelview.Work.transform.GetChild(i).transform.Find("mc").gameObject.SetActive(true);
            }
            else
            {
                
                EntPanelmanager.EntPanelview.Work.transform.GetChild(i).transform.Find("mc").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Refreshes the main panel's diary and saves. CancelInvoke also drops any GuideR calls still
    /// pending, since both EntNpc and AddProp schedule it.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        CancelInvoke("GuideR");
    }
    public void EntNpc()
    {
        // Checks run in order: a pick, enough gold, then more than 5 power, each failing with its
        // own hint. Power of exactly 5 is refused.
        if(PropM>0)
        {
            // Pay stays at 50 when RecID matches no family row.
            int PayG = 50;
            for (int p = 0; p < DataManager._Instance.family.Count; p++)
            {
                if (DataManager._Instance.family[p].Id == RecID)
                {
                    PayG = DataManager._Instance.family[p].PayGold;
                    break;
                }
            }
            if (UiManager._Instance.playerdata.AcctonArchive[0].Gold >= PayG)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >5)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= 5;
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= PayG;

                    // Exp is granted only while LV is below MaxLV.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].LV< UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].Exp +=10;
                        Tools.HinExpPanel(Tools.StrHin(107)+"+"+10); //经验+
                        Tools.PlayerIncreaseExp();
                    }

                    // A guide step of type 17 whose Id equals the current GuideId is completed
                    // when its ObjId is 0 (any prop) or equals PropM. Completion clears GuidePar,
                    // reports the current id as completed, advances GuideId, reports the next id
                    // as begun and calls GuideR after half a second.
                    for (int Q = 0; Q < DataManager._Instance.guide.Count; Q++)
                    {
                        if (DataManager._Instance.guide[Q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                        {
                            if (DataManager._Instance.guide[Q].Type == 17)
                            {
                                if (DataManager._Instance.guide[Q].ObjId==0)
                                {
                                    
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
                                    TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    Invoke("GuideR",0.5f);
                                    break;
                                }
                                if (PropM== DataManager._Instance.guide[Q].ObjId)
                                {
                                    
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
                                    TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    Invoke("GuideR", 0.5f);
                                    break;
                                }
                            }
                        }
                    }

                    // Main panel numbers are refreshed right after gold and power are taken.
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    //交任务
                    for (int i = 0; i < UiManager._Instance.playerdata.myfamily.Count; i++)
                    {
                        // The entry changes only while still in state 1. It moves to state 2 with
                        // the picked prop and count, the NPC collider is turned off, the player's
                        // go target is cleared and the NPC is sent to work.
                        if (UiManager._Instance.playerdata.myfamily[i].Id == RecID)
                        {
                            if (UiManager._Instance.playerdata.myfamily[i].state == 1)
                            {
                                UiManager._Instance.playerdata.myfamily[i].state = 2;
                                UiManager._Instance.playerdata.myfamily[i].Prop = PropM;
                                UiManager._Instance.playerdata.myfamily[i].PropN = PropMN;

                                Npc.gameObject.transform.GetComponent<CapsuleCollider>().enabled = false;
                                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go = null;

                                Npc.gameObject.transform.GetComponent<FamilyAi>().GoWork();

                            break;
                            }   
                        }
                    }

                    // Save, then Back; Back must come last because it nulls Npc, which the loop
                    // above uses.
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    Back();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(513));
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(536));
            }
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(753));
        }
    }

    public void AddProp()
    {
        // FamID is set only by Refresh's state-2 branch, so without it this call does nothing and
        // the panel stays open.
        if (FamID>0)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.myfamily.Count; i++)
            {
                if (UiManager._Instance.playerdata.myfamily[i].Id == FamID)
                {
                    if (UiManager._Instance.playerdata.myfamily[i].state == 2 && UiManager._Instance.playerdata.myfamily[i].Prop > 0 && UiManager._Instance.playerdata.myfamily[i].PropN > 0)
                    {
                        // If Tools.PutPackPropNum returns false, hint 719 shows and the method
                        // returns before Back, leaving the panel open and the product uncollected.
                        if (Tools.PutPackPropNum(UiManager._Instance.playerdata.myfamily[i].Prop, UiManager._Instance.playerdata.myfamily[i].PropN))
                        {
                            Tools.PlayerGatherTWO(UiManager._Instance.playerdata.myfamily[i].Prop, UiManager._Instance.playerdata.myfamily[i].PropN);
                            
                            // Same guide rule as in EntNpc, but for type 19 and the collected
                            // prop.
                            for (int Q = 0; Q < DataManager._Instance.guide.Count; Q++)
                            {
                                if (DataManager._Instance.guide[Q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[Q].Type == 19)
                                    {
                                        if (DataManager._Instance.guide[Q].ObjId==0)
                                        {
                                            
                                            Tools.HinPanel(Tools.StrHin(619));
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
                                            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                            Invoke("GuideR",0.5f);
                                            break;
                                        }
                                        if (UiManager._Instance.playerdata.myfamily[i].Prop == DataManager._Instance.guide[Q].ObjId)
                                        {
                                            
                                            Tools.HinPanel(Tools.StrHin(619));
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
                                            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                            Invoke("GuideR", 0.5f);
                                            break;
                                        }
                                    }
                                }
                            }



                            //任务完成跑完回家
                            UiManager._Instance.playerdata.myfamily[i].state = 3;
                            // Here buff is 1 or 2, giving GoYule for 2 and GoSleep for 1. A
                            // nonzero buff also keeps Refresh from offering new work to this
                            // entry.
                            UiManager._Instance.playerdata.myfamily[i].buff = UnityEngine.Random.Range(1,3);
                            UiManager._Instance.playerdata.myfamily[i].Prop = 0;
                            UiManager._Instance.playerdata.myfamily[i].PropN = 0;
                            
                            
                            Npc.gameObject.transform.GetComponent<CapsuleCollider>().enabled = false;
                            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go = null;

                            if(UiManager._Instance.playerdata.myfamily[i].buff!=3)
                            {
                                if(UiManager._Instance.playerdata.myfamily[i].buff ==2)
                                    Npc.gameObject.transform.GetComponent<FamilyAi>().GoYule();
                                else
                                    Npc.gameObject.transform.GetComponent<FamilyAi>().GoSleep();
                            }
                            Tools.UpdateAccount(DataManager._Instance.Curret);
                            break;
                        }
                        else
                        {
                            Tools.HinPanel(Tools.StrHin(719));
                            return;
                        }
                    }
                    break;
                }
            }
            // Reached after a collection, or when the matching entry is not collectable, or when
            // no entry has FamID; each case closes the panel.
            Back();
        }
    }
}
