/*
 * A metro destination entry. A click must pass three checks in order: the archive's Gold covers
 * the fare, Cid is nonzero, and ZdJudge passes. It then takes the fare, refreshes the main panel's
 * numbers and hands Cid to the metro's MetroUD. Finally it closes the metro and main panels and
 * records onMet 1 and toMID Cid in the archive.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class MetroItem : MonoBehaviour
{
    public Button End;
    public int Cid;
    public int Gold;
    public int ZdNpc;
    public Text NameT;
    public Text GoldT;
    // Start is called before the first frame update
    void Start()
    {
        End = gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }
    /// <summary>
    /// Binds the labels by the child names Name and Gold; they stay unset until this is called.
    /// </summary>
    public void FindUI() 
    {
        NameT = transform.Find("Name").GetComponent<Text>();
        GoldT = transform.Find("Gold").GetComponent<Text>();
    }
    /// <summary>
    /// ZdJudge fails for Cid 0 and passes for ZdNpc 0 without any lookup. Otherwise, for each
    /// mapreb row with ConID equal to Cid, it takes the first completed entry with that row's Id. A
    /// different Npcid fails at once; an equal one ends that inner search. Rows with no completed
    /// entry do not fail.
    /// </summary>
    private bool ZdJudge()
    {
        if (Cid==0)
        {
            return false;
        }
        if (ZdNpc==0)
        {
            return true;
        }
        for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
        {
            if (DataManager._Instance.mapreb[i].ConID==Cid)
            {
                for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)
                {
                    if (UiManager._Instance.playerdata.completed[j].Id== DataManager._Instance.mapreb[i].Id)
                    {
                        // For example, with ZdNpc 7, a completed Npcid of 7 moves on to the next
                        // row, while 3 returns false.
                        if (UiManager._Instance.playerdata.completed[j].Npcid==ZdNpc)
                        {
                            break;
                        }
                        return false;
                    }
                }    
                
            }
        }
        return true;
    }
    private void OnChick()
    {
        // Gold is checked first, so a Cid 0 entry with an unaffordable fare shows the gold hint,
        // not the 404 hint.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Gold<Gold)
        {
            Tools.HinPanel(Tools.StrHin(536));
            return;
        }
        if (Cid == 0)
        {
            Tools.HinPanel("404");
            return;
        }
        if (!ZdJudge())
        {
            Tools.HinPanel(Tools.StrHin(744));
            return;
        }
        // Gold is deducted only after all three checks pass.
        UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - Gold;
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
        UiManager._Instance.MetroPanelManager.MetroPanelctrl.JC.transform.GetComponent<MetroUD>().cid = Cid;
        UiManager._Instance.MetroPanelManager.MetroPanelctrl.JC.transform.GetComponent<MetroUD>().UpMet();
        UiManager._Instance.MetroPanelManager.MetroPanelctrl.Back();
        UiManager._Instance.playerdata.AcctonArchive[0].onMet = 1;
        UiManager._Instance.playerdata.AcctonArchive[0].toMID = Cid;
        if (UiManager._Instance.isWhetherAttack)
        {
            UiManager._Instance.isWhetherAttack = false;
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.Back();
    }
}
