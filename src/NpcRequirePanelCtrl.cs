/*
 * Handles an NPC's order at the inn. Refresh shows the requested menu entry and builds a list of
 * suggested substitutes, ConProp highlights one of them, and SugMenu accepts it for 2 PlayerPower.
 * Serving delivers whichever order is active, pays gold and experience, consumes the props and
 * sends the NPC to dine through Refuse; GoRefuse turns the NPC away instead. The T fields hold the
 * highlighted substitute, and the M fields hold the accepted one, where an MProp of 0 means the
 * original order stands. Init must run before Refresh.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json.Linq;

public class NpcRequirePanelCtrl : MonoBehaviour {
    public NpcRequirePanelManager NpcRequirePanelmanager;
    /// <summary>
    /// Menu entry id stored by Refresh, which Serving uses to look up the original order again.
    /// </summary>
    int index = 0;
    /// <summary>
    /// Dine duration that Refuse passes to ShopNpcMove.DoThing.
    /// </summary>
    int DineTime = 0;
    int TProp = 0;
    int TPropN = 0;
    int TGold = 0;
    int MProp = 0;
    int MPropN = 0;
    int MGold = 0;

    public void Init (){
        NpcRequirePanelmanager = gameObject.GetComponent<NpcRequirePanelManager> ();
    }

    public void Back()
    {
        TProp = 0;
        TGold = 0;
        TPropN = 0;
        MProp = 0;
        MGold = 0;
        MPropN = 0;
        gameObject.SetActive(false);
    }

    public void GoRefuse()
    {
        // Lowers Mw by 1 but never below 0. Then it sends DoThing(0,0) to the targeted NPC if
        // there is one, and closes the panel either way.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Mw >= 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Mw = UiManager._Instance.playerdata.AcctonArchive[0].Mw - 1;
        }
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go == null)
        {
            Back();
        }
        else {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().DoThing(0,0);
            Back();
        }
    }

    public void Refuse() {
        // Expects PlayerMoveAi.go to be set, as it is when Serving calls this.
        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().DoThing(DineTime, 1);
        Back();
    }

    public void Serving()
    {
        // An MProp of 0 means no substitute was accepted, so the original order is looked up by
        // index.
        if(MProp == 0)
        {
            for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
            {
                if (DataManager._Instance.innmenu[i].Id == index)
                {
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.innmenu[i].PropId, DataManager._Instance.innmenu[i].PropNum))
                    {
                        // The original order costs 1 PlayerPower. The pack check comes first, so a
                        // missing prop shows message 511 before power is tested.
                        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < 1)
                        {
                            Tools.HinPanel(Tools.StrHin(513));
                            return;
                        }
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - 1;
                        // The 2 experience is only given below MaxLV.
                        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].Exp = UiManager._Instance.playerdata.AcctonArchive[0].Exp + 2;
                            Tools.HinExpPanel(Tools.StrHin(107) + "+" + 2);
                            Tools.PlayerIncreaseExp();
                        }
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().isGoods = false;
                        Tools.PlayerCosProp(DataManager._Instance.innmenu[i].PropId, DataManager._Instance.innmenu[i].PropNum);
                        UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold + DataManager._Instance.innmenu[i].Gold;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                        // The menu row's Time becomes the dine duration, and the NPC's Repast
                        // animation starts before Refuse hands the duration to DoThing.
                        DineTime = DataManager._Instance.innmenu[i].Time;
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Animator>().SetBool("Repast", true);
                        Debug.Log(DineTime);
                        Refuse();
                    }
                    else {
                        Tools.HinPanel(Tools.StrHin(511));
                    }
                    // Only the first menu row with a matching Id is used. If no row matches,
                    // nothing happens.
                    break;
                }
   
            }
        }
        else {
            // The substitute costs no PlayerPower here, because SugMenu already took 2.
            if (Tools.PlayerPackMackNumber(MProp, MPropN))
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Exp = UiManager._Instance.playerdata.AcctonArchive[0].Exp + 2;
                    Tools.HinExpPanel(Tools.StrHin(107) + "+" + 2);
                    Tools.PlayerIncreaseExp();
                }
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().isGoods = false;
                Tools.PlayerCosProp(MProp, MPropN);
                UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold + MGold;
                // Serving a substitute advances the current guide step when that step has type 11
                // and ObjId 0. Reaching Par resets the counter, reports the step as completed,
                // begins the next GuideId and calls GuideR after 0.5 seconds. The loop stops at
                // the first row matching GuideId, whatever its type.
                for (int i = 0; i < DataManager._Instance.guide.Count; i++)
                {
                    if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                    {
                        if (DataManager._Instance.guide[i].Type == 11 && DataManager._Instance.guide[i].ObjId == 0)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = UiManager._Instance.playerdata.AcctonArchive[0].GuidePar + 1;
                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                            {
                                Tools.HinPanel(Tools.StrHin(619));
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                Invoke("GuideR",0.5f);
                            }
                        }
                        break;
                    }
                }
                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                // Substitutes always dine for 20, not for the menu row's Time.
                DineTime = 20;
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Animator>().SetBool("Repast", true);
                Debug.Log(DineTime);
                Refuse();
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(511));
            }
        }
    }

    public void GuideR()
    {
        // Refreshes the main panel's diary and saves the account. CancelInvoke drops any GuideR
        // that is still pending.
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        CancelInvoke("GuideR");
    }

    public void Refresh(int index) {
        this.index = index;
        // Eliminate runs first so old menu items and selections are gone before the new ones are
        // added.
        Eliminate();
        for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
        {
            if (DataManager._Instance.innmenu[i].Id == index)
            {
                NpcRequirePanelmanager.NpcRequirePanelview.Number.text = Tools.StrHin(Tools.PropName(DataManager._Instance.innmenu[i].PropId)) + " × " + DataManager._Instance.innmenu[i].PropNum.ToString();
                NpcRequirePanelmanager.NpcRequirePanelview.PriceText.text = DataManager._Instance.innmenu[i].Gold.ToString() + " " + Tools.StrHin(106);
                NpcRequirePanelmanager.NpcRequirePanelview.Icon.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.innmenu[i].PropId));
                // Adds one MItem for each innsug row whose Id equals the menu row's Menu. Each
                // item starts with its mc highlight off and gets an InnMeItem holding the prop,
                // count and gold that ConProp later compares.
                for (int j = 0; j < DataManager._Instance.innsug.Count; j++)
                {
                    if (DataManager._Instance.innsug[j].Id == DataManager._Instance.innmenu[i].Menu)
                    {
                        GameObject ms = Instantiate(NpcRequirePanelmanager.NpcRequirePanelview.MItem, NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform);
                        ms.transform.Find("icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.innsug[j].PropId));
                        ms.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.innsug[j].PropId));
                        ms.transform.Find("mc").gameObject.SetActive(false);
                        ms.AddComponent<InnMeItem>();
                        ms.GetComponent<InnMeItem>().Prop = DataManager._Instance.innsug[j].PropId;
                        ms.GetComponent<InnMeItem>().PropN = DataManager._Instance.innsug[j].PropNum;
                        ms.GetComponent<InnMeItem>().Gold = DataManager._Instance.innsug[j].Gold;
                    }
                }
                break;
            }
        }
    }

    public void Eliminate() {
        NpcRequirePanelmanager.NpcRequirePanelview.Number.text = "";
        NpcRequirePanelmanager.NpcRequirePanelview.PriceText.text = "";
        TProp = 0;
        TGold = 0;
        TPropN = 0;
        MProp = 0;
        MGold = 0;
        MPropN = 0;
        // Destroy is deferred until the end of the frame, so the children stay in place while the
        // loop walks childCount.
        for (int i = 0; i < NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform.childCount; i++)
        {
            Destroy(NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform.GetChild(i).gameObject);
        }
    }

    public void ConProp(int Prop ,int PropN ,int GoldN)
    {
        // Nothing is charged here. The mc highlight turns on only for items whose Prop matches the
        // chosen one.
        TProp = Prop;
        TPropN = PropN;
        TGold = GoldN;
        for (int i = 0; i < NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform.childCount; i++)
        {
            if (NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform.GetChild(i).GetComponent<InnMeItem>().Prop == TProp)
                NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform.GetChild(i).transform.Find("mc").gameObject.SetActive(true);
            else
                NpcRequirePanelmanager.NpcRequirePanelview.Menu.transform.GetChild(i).transform.Find("mc").gameObject.SetActive(false);
        }
    }

    public void SugMenu()
    {
        // Fails with message 765 when nothing is highlighted, and with message 513 when
        // PlayerPower is under 2.
        if (TProp > 0)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= 2)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - 2;
                UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                NpcRequirePanelmanager.NpcRequirePanelview.Number.text = Tools.StrHin(Tools.PropName(TProp)) + " × " + TPropN.ToString();
                NpcRequirePanelmanager.NpcRequirePanelview.PriceText.text = TGold.ToString() + " " + Tools.StrHin(106);
                NpcRequirePanelmanager.NpcRequirePanelview.Icon.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(TProp));
                // Copying T into M is what makes Serving deliver the substitute instead of the
                // original order.
                MProp = TProp;
                MPropN = TPropN;
                MGold = TGold;
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
            }
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(765));
        }
    }
}
