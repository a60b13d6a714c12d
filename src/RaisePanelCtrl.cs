/*
 * Lets the player feed or raise an NPC. The caller sets NpcID and Npc before Refresh, which reads
 * the feed table for that NPC, shows the costs and output, and records whether the player has the
 * input props and enough power. Raise then spends both and triggers the NPC's lay action.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaisePanelCtrl : MonoBehaviour
{
    public RaisePanelManager RaisePanelmanager;
    public int NpcID;
    public GameObject Npc;
    private bool isPropOk;
    private bool isEpOk;
    /// <summary>
    /// PropId, PropNum and CostEp keep the values from the last Refresh until the next one; Back
    /// does not reset them.
    /// </summary>
    private int PropId;
    private int PropNum;
    private int CostEp;

    public void Init()
    {
        RaisePanelmanager = gameObject.GetComponent<RaisePanelManager>();
        NpcID = 0;
        Npc = null;
        isPropOk = false;
        isEpOk = false;
        PropId = 0;
        PropNum = 1;
        CostEp = 1;
    }
    /// <summary>
    /// Clears the target and both flags, so after Back or Init a Raise for an NpcID with no feed
    /// row is refused with hint 511.
    /// </summary>
    public void Back() {
        NpcID = 0;
        Npc = null;
        isPropOk = false;
        isEpOk = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Scans every feed row without breaking, so if several match NpcID the last one sets the
    /// values. The prop check comes from Tools.PlayerPackMackNumber with the input prop and count;
    /// the power check passes when PlayerPower is at least the row's Ep, so 5 power against an Ep
    /// of 5 passes.
    /// </summary>
    public void Refresh() {
        Empty();
        for (int i = 0; i < DataManager._Instance.feed.Count; i++) {
            if (DataManager._Instance.feed[i].NpcId == NpcID)
            {
                PropId = DataManager._Instance.feed[i].InP;
                PropNum = DataManager._Instance.feed[i].InPN;
                CostEp = DataManager._Instance.feed[i].Ep;
                RaisePanelmanager.RaisePanelview.Time.text = Tools.StrHin(677) + DataManager._Instance.feed[i].Time.ToString() + Tools.StrHin(526);
                RaisePanelmanager.RaisePanelview.Ep.text = Tools.StrHin(555) + DataManager._Instance.feed[i].Ep.ToString();
                RaisePanelmanager.RaisePanelview.Name.text = Tools.StrHin(DataManager._Instance.feed[i].Name);
                RaisePanelmanager.RaisePanelview.OutP.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.feed[i].OutP));
                RaisePanelmanager.RaisePanelview.InP.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.feed[i].InP));
                RaisePanelmanager.RaisePanelview.OutPNum.text = DataManager._Instance.feed[i].OutPN.ToString();
                RaisePanelmanager.RaisePanelview.InPNum.text = Tools.StrHin(Tools.PropName(DataManager._Instance.feed[i].InP)) + " × " + DataManager._Instance.feed[i].InPN.ToString();
                if (Tools.PlayerPackMackNumber(DataManager._Instance.feed[i].InP, DataManager._Instance.feed[i].InPN))
                {
                    RaisePanelmanager.RaisePanelview.InP.color = Color.white;
                    RaisePanelmanager.RaisePanelview.InPNum.color = Color.white;
                    isPropOk = true;
                }
                else {
                    RaisePanelmanager.RaisePanelview.InP.color = Color.red;
                    RaisePanelmanager.RaisePanelview.InPNum.color = Color.red;
                    isPropOk = false;
                }
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.feed[i].Ep)
                {
                    RaisePanelmanager.RaisePanelview.Ep.color = Color.red;
                    isEpOk = false;
                }
                else {
                    RaisePanelmanager.RaisePanelview.Ep.color = Color.black;
                    isEpOk = true;
                }
            }
        }
    }

    /// <summary>
    /// Blanks the texts and sprites but leaves the flags and cached costs as they are.
    /// </summary>
    private void Empty() {
        RaisePanelmanager.RaisePanelview.Time.text = "";
        RaisePanelmanager.RaisePanelview.Ep.text = "";
        RaisePanelmanager.RaisePanelview.Name.text = "";
        RaisePanelmanager.RaisePanelview.OutP.sprite = null;
        RaisePanelmanager.RaisePanelview.InP.sprite = null;
        RaisePanelmanager.RaisePanelview.OutPNum.text = "";
        RaisePanelmanager.RaisePanelview.InPNum.text = "";
    }
    /// <summary>
    /// Refuses with hint 511 when props are short, then with 513 when power is short, checked in
    /// that order. Otherwise it subtracts CostEp from PlayerPower, passes PropId and PropNum to
    /// Tools.PlayerCosProp, and calls OpenLay on the DWji component for NPC 4441 or on DWnu for
    /// 4442. It then clears the player's move target, resets the main panel's Opt, refreshes that
    /// panel and closes.
    /// </summary>
    public void Raise() {
        if (!isPropOk) {
            Tools.HinPanel(Tools.StrHin(511));
            return;
        }
        if (!isEpOk)
        {
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }
        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - CostEp;
        Tools.PlayerCosProp(PropId, PropNum);
        if (NpcID == 4441 ) {
            Npc.transform.GetComponent<DWji>().OpenLay();
        }else if (NpcID == 4442)
        {
            Npc.transform.GetComponent<DWnu>().OpenLay();
        }
        UiManager._Instance.player.gameObject.transform.GetComponent<PlayerMoveAi>().go = null;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Back();
    }
}
