/*
 * Runs one panel for two rebuild purchases. Refreshc loads the matrix entry for the player's
 * NOpId, and BoReb (paid in Bo) or AdReb (through a reward ad) applies it: a stat change, a
 * possible map switch and a new building model under Troot. Refresh reads the building the player
 * stands by and sets a flag per material slot for whether the pack holds enough. RepairOK then
 * routes to Repair or RepairTwo, which take gold and materials and call Remake or RemakeTwo to
 * grant the reward and replace the building. Fields carry each flow from refresh to button press
 * until Back or BackBtn clears them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ReBuildPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by Init from the same GameObject; every view access in this class goes through its
    /// ReBuildPanelview.
    /// </summary>
    public ReBuildPanelManager ReBuildPanelmanager;
    /// <summary>
    /// reb is the rebuild row loaded by Refresh. hasA to hasD hold 1 or 0 per material slot A to D,
    /// as returned by Need, and only Refresh recomputes them.
    /// </summary>
    ReBuild reb; int hasA; int hasB; int hasC; int hasD;
    /// <summary>
    /// Rebuild id taken from the building's BuildAi in Refresh; 0 sends RepairOK to RepairTwo
    /// instead of Repair.
    /// </summary>
    public int ReBID;
    /// <summary>
    /// The building GameObject being replaced, held by Remake and RemakeTwo while its model is
    /// swapped and it is destroyed.
    /// </summary>
    GameObject Old;
    /// <summary>
    /// Gold cost of the loaded rebuild row, checked against the account's Gold and then taken from
    /// it.
    /// </summary>
    int Gold;
    /// <summary>
    /// Bo cost of the loaded matrix entry; 0 makes BoReb and AdReb do nothing.
    /// </summary>
    long Bo;
    /// <summary>
    /// Matrix entry data set by Refreshc. ToNpc is the model to place, and BuildID is both the
    /// completed index and the Troot child name to replace. Openid is the 1-based entry number it
    /// was read from, ThId picks the stat BoReb changes and ThEp is the amount.
    /// </summary>
    int  ToNpc; int  BuildID;int Openid;int ThId;int ThEp;
    /// <summary>
    /// Must run before any other method, since all of them reach the view through
    /// ReBuildPanelmanager; it also drops any building left in Old.
    /// </summary>
    public void Init()
    {
        ReBuildPanelmanager = gameObject.GetComponent<ReBuildPanelManager>();
        Old = null;
    }
    /// <summary>
    /// Closes the panel after a matrix purchase and clears that flow's fields. It leaves reb,
    /// ReBID, the has flags and Gold as they are.
    /// </summary>
    void Back()
    {
        Bo = 0;
        BuildID = 0;
        ToNpc = 0;
        Openid = 0;
        ThId = 0;
        ThEp = 0;
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Closes the panel and clears both flows' state, so a later RepairOK finds reb null and does
    /// nothing until Refresh runs again; ThId and ThEp are left as they are.
    /// </summary>
    public void BackBtn()
    {
        Bo = 0;
        BuildID = 0;
        ToNpc = 0;
        Openid = 0;
        reb = null;
        ReBID = 0;
        hasA = 0;
        hasB = 0;
        hasC = 0;
        hasD = 0;
        Gold = 0;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Moves MGC to the mapreb position of the current ShortcutAGrid, so it must be called after
    /// ShortcutAGrid is updated.
    /// </summary>
    void ToMap()
    {
        var mapIndex = UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid;
        UiManager._Instance.MGC.transform.position = new Vector3(DataManager._Instance.mapreb[mapIndex].PositionX, DataManager._Instance.mapreb[mapIndex].PositionY, DataManager._Instance.mapreb[mapIndex].PositionZ);

    }
    /// <summary>
    /// Buys the loaded matrix entry with Bo. It shows BoTShow for the cost and advances NOpId, then
    /// points completed[BuildID] at ToNpc. It switches map if needed, applies the stat change,
    /// saves, swaps the model and closes the panel.
    /// </summary>
    public void BoReb()
    {
        // Nothing happens when no entry is loaded (Bo 0) or for entry 25 and above, although
        // Refreshc still displays entry 25 when NOpId is 25.
        if (Bo > 0 && Openid<25)
        {
            // A balance below the cost shows the language entry 7 message and leaves everything
            // unchanged.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < Bo)
            {
                Tools.HinPanel(DataManager._Instance.language[7].StrShow);
                return;
            }
            Tools.BoTShow(Bo);
            // Advancing NOpId makes the next Refreshc show the following entry: with NOpId 3 this
            // purchase used matrix[2], and the next refresh reads matrix[3].
            UiManager._Instance.playerdata.AcctonArchive[0].NOpId++;
            // completed is indexed here by BuildID as a list position, not searched by Id as
            // Repair does.
            UiManager._Instance.playerdata.completed[BuildID].Npcid = ToNpc;
            // Openid is 1-based, so the entry read by Refreshc sits at Openid - 1.
            int matrixIndex = Openid - 1;
            // ShortcutAGrid changes only when the entry's MapId differs from the current map.
            // ToMap reads the new value, so the assignment has to come first, and ShowMn then
            // refreshes the main panel.
            if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid != DataManager._Instance.matrix[matrixIndex].MapId)
            {
                Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid);
                UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = DataManager._Instance.matrix[matrixIndex].MapId;
                ToMap();
                UiManager._Instance.MainPanelManager.MainPanelctrl.ShowMn();
            }
            // ThId selects one account field changed by ThEp. 1 raises LV, 2 lowers MaxLV and
            // refreshes via InitC, and 3 raises GridNumber. 4 raises MCar and refreshes via InitB,
            // 5 raises MaxPlayerPower and writes it to EpMax, and 6 raises Mw. Any other value
            // changes nothing.
            if (ThId == 1)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].LV+=ThEp;
            }
            else if (ThId == 2)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].MaxLV-=ThEp;
                UiManager._Instance.MainPanelManager.MainPanelctrl.InitC();
            }
            else if (ThId == 3)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].GridNumber+=ThEp;
            }
            else if (ThId == 4)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].MCar+=ThEp;
                UiManager._Instance.MainPanelManager.MainPanelctrl.InitB();
            }
            else if (ThId == 5)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower+=ThEp;
                UiManager._Instance.MainPanelManager.MainPanelview.EpMax.text= UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
            }
            else if (ThId == 6)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Mw+= ThEp;
            }
            // Saves the account after all the changes above and before the model swap.
            Tools.UpdateAccount(DataManager._Instance.Curret);
            // Finds the first Troot child whose name equals BuildID, places the ToNpc model for it
            // and destroys the old object; if no child matches, no model changes.
            for (int i = 0; i < UiManager._Instance.Troot.transform.childCount; i++)
            {
                if (UiManager._Instance.Troot.transform.GetChild(i).gameObject.transform.name == BuildID.ToString())
                {
                    GameObject go = UiManager._Instance.Troot.transform.GetChild(i).gameObject;
                    Tools.RestoreToModel(go, ToNpc, 4, 0);
                    Destroy(go.gameObject);
                    break;
                }
            }
            UiManager._Instance.MainPanelManager.MainPanelctrl.OpBo();
            UiManager._Instance.MainPanelManager.MainPanelctrl.ShowBtn();
            // Back clears Bo, so a second press before another Refreshc does nothing.
            Back();
        }
    }
    /// <summary>
    /// Buys the loaded matrix entry through a reward ad instead of Bo, with the same guard as
    /// BoReb.
    /// </summary>
    public void AdReb()
    {
        if (Bo > 0 && Openid<25)
        {
            // Outside the Windows editor, dreamType is set to 2 and a fresh order id is made and
            // reported to TalkingData. The entry number is stored in keji before the ad is loaded
            // and shown; the stat change itself is not applied in this method.
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                UiManager._Instance.dreamType = 2;
                MakeOdID();
                TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "Open", 1, "Open", 1, "Open");
                // keji must be set before Back, which zeroes Openid.
                UiManager._Instance.keji = Openid;
                UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
                UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
                Back();
                return;
            }
            // In the Windows editor, Tools.AdReb is called directly with 2 and Openid, before Back
            // clears Openid.
            Tools.AdReb(2, Openid);
            Back();
            
        }
    }
    /// <summary>
    /// Clears the displayed entry, and with Bo at 0 and no reb both purchase buttons do nothing
    /// until Refreshc or Refresh fills it again.
    /// </summary>
    void Bomit()
    {
        ReBuildPanelmanager.ReBuildPanelview.BuildName.text = "";
        ReBuildPanelmanager.ReBuildPanelview.Icon.sprite = null;
        ReBuildPanelmanager.ReBuildPanelview.Tips.text = "";
        reb = null;
        BuildID = 0;
        Bo = 0;
        ToNpc =0;
        Openid = 0;
        ThEp = 0;
    }
    /// <summary>
    /// Builds an order id from the TalkingData device id, an underscore, the current UTC time,
    /// another underscore and Random.Range(0, 99), an integer from 0 to 98. It stores the result in
    /// UiManager.OdID for the charge request.
    /// </summary>
    void MakeOdID()
    {
         string deviceid =TalkingDataGA.GetDeviceId() + "_";
         if (deviceid == null)
             deviceid = "Airen+";
         deviceid = deviceid + DateTime.UtcNow;
         deviceid = deviceid + "_" + UnityEngine.Random.Range(0, 99);
         UiManager._Instance.OdID= deviceid;
         Debug.Log(deviceid);
    }
    /// <summary>
    /// Loads the matrix entry for the player's NOpId into the panel and into the fields BoReb and
    /// AdReb use.
    /// </summary>
    public void Refreshc()
    {
        // Starts loading the reward ad outside the Windows editor, ahead of any AdReb press.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        // Bomit runs first so fields from an earlier entry never survive, including when the panel
        // closes below.
        Bomit();
        // Above 25 there is no entry to offer and the panel closes; NOpId 25 still loads
        // matrix[24].
        if (UiManager._Instance.playerdata.AcctonArchive[0].NOpId > 25)
        {
            Back();
            return;
        }
        // NOpId is 1-based: NOpId 1 reads matrix[0].
        var aa = UiManager._Instance.playerdata.AcctonArchive[0].NOpId - 1;
        Openid = UiManager._Instance.playerdata.AcctonArchive[0].NOpId;
        // Name and Show are indexes into the language table, not text.
        ReBuildPanelmanager.ReBuildPanelview.BuildName.text = DataManager._Instance.language[DataManager._Instance.matrix[aa].Name].StrShow ;
        ReBuildPanelmanager.ReBuildPanelview.Icon.sprite = Tools.ToIcon(DataManager._Instance.matrix[aa].Icon);
        ReBuildPanelmanager.ReBuildPanelview.Tips.text =  DataManager._Instance.language[DataManager._Instance.matrix[aa].Show].StrShow ;
        Bo = (DataManager._Instance.matrix[aa].Bo );
        ReBuildPanelmanager.ReBuildPanelview.Bo.text = Bo.ToString();
        ThId = DataManager._Instance.matrix[aa].Type;
        ThEp = DataManager._Instance.matrix[aa].Ep;
        BuildID = (DataManager._Instance.matrix[aa].ReBID);
        ToNpc = DataManager._Instance.matrix[aa].NpcId;
    }
    /// <summary>
    /// Advances the guide after a Repair when the current guide step is type 15 and any completed
    /// record has the step's ObjId. It shows hint 619, zeroes GuidePar and reports the step
    /// completed and the next begun to TalkingData. It then increments GuideId and calls GuideR 0.5
    /// seconds later.
    /// </summary>
    void ReGuid()
    {
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                if (DataManager._Instance.guide[i].Type  == 15)
                {
                    for (int ii = 0; ii < UiManager._Instance.playerdata.completed.Count; ii++)
                    {
                        if (UiManager._Instance.playerdata.completed[ii].Id == DataManager._Instance.guide[i].ObjId)
                        {
                            Tools.HinPanel(Tools.StrHin(619));
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;

                            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            Invoke("GuideR", 0.5f);
                            break;
                        }
                    }
                }
                // Only the first guide entry whose Id matches GuideId is considered, whatever its
                // type.
                break;
            }
        }
    }
    /// <summary>
    /// RepairTwo's counterpart of ReGuid: the step must be type 16, and its ObjId must equal the Id
    /// of the loaded rebuild row itself rather than a completed record.
    /// </summary>
    void ReGuidTwo()
    {
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                if (DataManager._Instance.guide[i].Type == 16)
                {
                    if (reb.Id == DataManager._Instance.guide[i].ObjId)
                    {
                        Tools.HinPanel(Tools.StrHin(619));
                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;

                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                        Invoke("GuideR", 0.5f);
                    }
                }
                break;
            }
        }
    }
    /// <summary>
    /// Clears the tips and gold texts and removes the material rows Need created. Destroy is
    /// deferred to the end of the frame, so childCount stays the same while the loop walks the
    /// children by index.
    /// </summary>
    public void Omit()
    {
        ReBuildPanelmanager.ReBuildPanelview.Tips.text = "";
        ReBuildPanelmanager.ReBuildPanelview.Gold.text = "";
        for (int i = 0; i < ReBuildPanelmanager.ReBuildPanelview.Container.transform.childCount; i++) {
            Destroy((ReBuildPanelmanager.ReBuildPanelview.Container.transform.GetChild(i).gameObject));
        }
    }
    /// <summary>
    /// Loads the repair of the building the player stands by (PlayerMoveAi.go, a Category 12
    /// building whose ReBuildId is its record): the rebuild row of that id, its gold, and for each
    /// of its InNum materials a RebBuildItem row and a flag that is 1 when the pack holds enough.
    /// </summary>
    public void Refresh()
    {
        // Both clears run first, so rows from the previous building never stay under the new one.
        Bomit();
        Omit();
        GameObject go = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go;
        ReBID = go.GetComponent<BuildAi>().ReBuildId;
        reb = DataManager._Instance.rebuild.Find(x => x.Id == ReBID);
        Gold = reb.Gold;
        ReBuildPanelmanager.ReBuildPanelview.BuildName.text = Tools.StrHin(go.GetComponent<BuildAi>().Name);
        ReBuildPanelmanager.ReBuildPanelview.Gold.text = Gold.ToString();
        // Each call adds a row and a flag for one slot. Slots above reb.InNum yield 0 with no row,
        // so with InNum 2 only A and B are shown and C and D stay 0.
        hasA = Need(1, reb.InAP, reb.InAPN);
        hasB = Need(2, reb.InBP, reb.InBPN);
        hasC = Need(3, reb.InCP, reb.InCPN);
        hasD = Need(4, reb.InDP, reb.InDPN);
    }
    /// <summary>
    /// Adds one material row to the Container with the prop's icon and its name, " × " and num.
    /// Returns 1 when Tools.PlayerPackMackNumber reports the pack holds num of prop, else 0.
    /// </summary>
    int Need(int slot, int prop, int num)
    {
        if (slot > reb.InNum)
        {
            return 0;
        }
        GameObject go = Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item, ReBuildPanelmanager.ReBuildPanelview.Container.transform);
        go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(prop));
        go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(prop)) + " × " + num.ToString();
        return Tools.PlayerPackMackNumber(prop, num) ? 1 : 0;
    }
    /// <summary>
    /// ReBID 0 goes to RepairTwo, which works without a completed record; any other id goes to
    /// Repair.
    /// </summary>
    public void RepairOK()
    {
        if (ReBID == 0)
        {
            RepairTwo();
            return;
        }
        Repair();
    }
    /// <summary>
    /// Completes the repair loaded by Refresh. It refuses a record already in state 2, then checks
    /// gold, then the has flags of the first reb.InNum slots. Only if all pass does it take the
    /// materials and gold, run ReGuid and Remake, save and close.
    /// </summary>
    public void Repair()
    {
        if (reb != null)
        {
            // A completed record with this Id and State 2 shows hint 637 and closes the panel; a
            // missing record does not stop the repair here.
            for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == ReBID)
                {
                    if (UiManager._Instance.playerdata.completed[i].State == 2)
                    {
                        Tools.HinPanel(Tools.StrHin(637));
                        BackBtn();
                        return;
                    }
                    break;
                }
            }
            // The balance check and the deduction below both use Gold.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < Gold)
            {
                Tools.HinPanel(Tools.StrHin(536));
                return;
            }
            // Each InNum branch requires every flag up to that slot to be 1, using Refresh's
            // snapshot of the pack. With InNum 3, hasA 1, hasB 1 and hasC 0 it shows hint 524 and
            // takes nothing. An InNum outside 1 to 4 matches no branch and nothing happens.
            if (reb.InNum == 4)
            {
                if (hasA == 1 && hasB == 1 && hasC == 1 && hasD == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    Tools.PlayerCosProp(reb.InDP, reb.InDPN);
                    // Gold leaves the account only once every check has passed; NumRefresh then
                    // updates the main panel's figures.
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuid();
                    // Remake clears PlayerMoveAi.go and destroys the building before FindEB runs.
                    Remake();
                    // Only the four-material branch resets isStorageLocation.
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    // BackBtn clears reb and the flags, so a repeated press does nothing until
                    // Refresh runs again.
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
            if (reb.InNum == 3)
            {
                if (hasA == 1 && hasB == 1 && hasC == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuid();
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
            if (reb.InNum == 2)
            {
                if (hasA == 1 && hasB == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuid();
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
            if (reb.InNum == 1)
            {
                if (hasA == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuid();
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
        }
    }
    /// <summary>
    /// Called by Invoke from ReGuid or ReGuidTwo. It refreshes the diary view, saves the account
    /// and cancels any other pending GuideR calls.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        CancelInvoke("GuideR");
    }
    /// <summary>
    /// Same gold and material checks and charges as Repair for a building with ReBID 0, without the
    /// completed-record state check, and using ReGuidTwo and RemakeTwo.
    /// </summary>
    public void RepairTwo()
    {
        if (reb != null)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < Gold)
            {
                Tools.HinPanel(Tools.StrHin(536));
                return;
            }
            if (reb.InNum == 4)
            {
                if (hasA == 1 && hasB == 1 && hasC == 1 && hasD == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    Tools.PlayerCosProp(reb.InDP, reb.InDPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuidTwo();
                    RemakeTwo();
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
            if (reb.InNum == 3)
            {
                if (hasA == 1 && hasB == 1 && hasC == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuidTwo();
                    RemakeTwo();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
            if (reb.InNum == 2)
            {
                if (hasA == 1 && hasB == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuidTwo();
                    RemakeTwo();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
            if (reb.InNum == 1)
            {
                if (hasA == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= Gold;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
                    ReGuidTwo();
                    RemakeTwo();
                    
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                }
                return;
            }
        }
    }
    /// <summary>
    /// Grants the rebuild's reward and replaces the building for RepairTwo. It adds reb.Mw to the
    /// account and sets the reward item of reb.Type to State 2, then places the new model in place
    /// of the PlayerMoveAi.go object.
    /// </summary>
    public void RemakeTwo()
    {
        if (reb != null)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Mw += (reb.Mw);
            // Type picks the player list searched for reb.Thing: 1 weapons, 2 suits, 3 backs, 4
            // cars, 5 pets. The first match is set to State 2 and shows hint 641 with its name. A
            // match already in State 2, or no match, gives no hint, and any other type grants
            // nothing.
            if (reb.Type == 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonWeapon[i].State == 2)
                        {
                            break;
                        }
                        UiManager._Instance.playerdata.AcctonWeapon[i].State = 2;
                        for (int  ii= 0; ii < DataManager._Instance.weapon.Count; ii++)
                        {
                            if (DataManager._Instance.weapon[ii].Id == UiManager._Instance.playerdata.AcctonWeapon[i].Id)
                            {
                                Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.weapon[ii].NameTX));
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (reb.Type == 2)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonSuit[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonSuit[i].State == 2)
                        {
                            break;
                        }
                        UiManager._Instance.playerdata.AcctonSuit[i].State = 2;
                        for (int ii = 0; ii < DataManager._Instance.suit.Count; ii++)
                        {
                            if (DataManager._Instance.suit[ii].Id == UiManager._Instance.playerdata.AcctonSuit[i].Id)
                            {
                                Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.suit[ii].NameTX));
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (reb.Type == 3)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonBack[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonBack[i].State == 2)
                        {
                            break;
                        }
                        UiManager._Instance.playerdata.AcctonBack[i].State = 2;
                        for (int ii = 0; ii < DataManager._Instance.back.Count; ii++)
                        {
                          
                            if (DataManager._Instance.back[ii].Id == UiManager._Instance.playerdata.AcctonBack[i].Id)
                            {
                                Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.back[ii].NameTX));
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (reb.Type == 4)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonCar.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonCar[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonCar[i].State == 2)
                        {
                            break;
                        }
                        UiManager._Instance.playerdata.AcctonCar[i].State = 2;
                        for (int ii = 0; ii < DataManager._Instance.car.Count; ii++)
                        {
                            if (DataManager._Instance.car[ii].Id == UiManager._Instance.playerdata.AcctonCar[i].Id)
                            {
                                Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.car[ii].NameTX));
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (reb.Type == 5)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonPet.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonPet[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonPet[i].State == 2)
                        {
                            break;
                        }
                        UiManager._Instance.playerdata.AcctonPet[i].State = 2;
                        for (int ii = 0; ii < DataManager._Instance.pet.Count; ii++)
                        {
                            if (DataManager._Instance.pet[ii].Id == UiManager._Instance.playerdata.AcctonPet[i].Id)
                            {
                                // A pet with a larger PetExtent raises Petgrid to it; Petgrid
                                // never drops here.
                                if (UiManager._Instance.playerdata.AcctonArchive[0].Petgrid < DataManager._Instance.pet[ii].PetExtent)
                                {
                                    UiManager._Instance.playerdata.AcctonArchive[0].Petgrid = DataManager._Instance.pet[ii].PetExtent;
                                }
                                Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.pet[ii].NameTX));
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            // The building is detached from PlayerMoveAi and its collider turned off;
            // RestoreToModel then places the NpcIdB model using it before it is destroyed.
            Old = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
            Old.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
            Tools.RestoreToModel(Old, reb.NpcIdB, 0, 0);
            Destroy(Old.gameObject);
        }
    }
    /// <summary>
    /// Repair's counterpart of RemakeTwo. It acts only when a completed record has Id ReBID, and
    /// first sets that record's Npcid to reb.NpcIdB. With no such record, neither Mw, the reward
    /// nor the model changes.
    /// </summary>
    public void Remake()
    {
        if(reb!= null) { 
        if (ReBID == 0)
            {
                return;
            }
            for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == ReBID)
                {
                    UiManager._Instance.playerdata.completed[i].Npcid = reb.NpcIdB;
                    UiManager._Instance.playerdata.AcctonArchive[0].Mw +=(reb.Mw);
                    // Same reward rules per Type as in RemakeTwo.
                    if (reb.Type == 1)
                    {     
							for (int ii = 0; ii < UiManager._Instance.playerdata.AcctonWeapon.Count; ii++) {
								if (UiManager._Instance.playerdata.AcctonWeapon [ii].Id == reb.Thing) {
									if (UiManager._Instance.playerdata.AcctonWeapon [ii].State == 2) {
										break;
									}
									UiManager._Instance.playerdata.AcctonWeapon [ii].State = 2;
									for (int iii = 0; iii < DataManager._Instance.weapon.Count; iii++) {
										if (DataManager._Instance.weapon [iii].Id == UiManager._Instance.playerdata.AcctonWeapon [ii].Id) {
											Tools.HinPanel (Tools.StrHin (641) + Tools.StrHin (DataManager._Instance.weapon [iii].NameTX));
											break;
										}
									}
									break;
								}
							}
                    }
                    else if (reb.Type == 2)
                    {
							for (int ii = 0; ii < UiManager._Instance.playerdata.AcctonSuit.Count; ii++) {
								if (UiManager._Instance.playerdata.AcctonSuit [ii].Id == reb.Thing) {
									if (UiManager._Instance.playerdata.AcctonSuit [ii].State == 2) {
										break;
									}
									UiManager._Instance.playerdata.AcctonSuit [ii].State = 2;
									for (int iii = 0; iii < DataManager._Instance.suit.Count; iii++) {
										if (DataManager._Instance.suit [iii].Id == UiManager._Instance.playerdata.AcctonSuit [ii].Id) {
											Tools.HinPanel (Tools.StrHin (641) + Tools.StrHin (DataManager._Instance.suit [iii].NameTX));
											break;
										}
									}
									break;
								}
							}
                    }
                    else if (reb.Type == 3)
                    {
							for (int ii = 0; ii < UiManager._Instance.playerdata.AcctonBack.Count; ii++) {
								if (UiManager._Instance.playerdata.AcctonBack [ii].Id == reb.Thing) {
									if (UiManager._Instance.playerdata.AcctonBack [ii].State == 2) {
										break;
									}
									UiManager._Instance.playerdata.AcctonBack [ii].State = 2;
									for (int iii = 0; iii < DataManager._Instance.back.Count; iii++) {
										if (DataManager._Instance.back [iii].Id == UiManager._Instance.playerdata.AcctonBack [ii].Id) {
											Tools.HinPanel (Tools.StrHin (641) + Tools.StrHin (DataManager._Instance.back [iii].NameTX));
											break;
										}
									}
									break;
								}
							}
                    }
                    else if (reb.Type == 4)
                    {
							for (int ii = 0; ii < UiManager._Instance.playerdata.AcctonCar.Count; ii++) {
								if (UiManager._Instance.playerdata.AcctonCar [ii].Id == reb.Thing) {
									if (UiManager._Instance.playerdata.AcctonCar [ii].State == 2) {
										break;
									}
									UiManager._Instance.playerdata.AcctonCar [ii].State = 2;
									for (int iii = 0; iii < DataManager._Instance.car.Count; iii++) {
										if (DataManager._Instance.car [iii].Id == UiManager._Instance.playerdata.AcctonCar [ii].Id) {
											Tools.HinPanel (Tools.StrHin (641) + Tools.StrHin (DataManager._Instance.car [iii].NameTX));
											break;
										}
									}
									break;
								}
							}
                    }
							else if (reb.Type == 5)
							{
								for (int ii = 0; ii < UiManager._Instance.playerdata.AcctonPet.Count; ii++)
								{
									if (UiManager._Instance.playerdata.AcctonPet[ii].Id == reb.Thing)
									{
										if (UiManager._Instance.playerdata.AcctonPet[ii].State == 2)
										{
											break;
										}
										UiManager._Instance.playerdata.AcctonPet[ii].State = 2;
									for (int iii = 0; iii < DataManager._Instance.pet.Count; iii++)
									{
										if (DataManager._Instance.pet[iii].Id == UiManager._Instance.playerdata.AcctonPet[ii].Id)
										{
											if (UiManager._Instance.playerdata.AcctonArchive[0].Petgrid < DataManager._Instance.pet[iii].PetExtent)
											{
												UiManager._Instance.playerdata.AcctonArchive[0].Petgrid = DataManager._Instance.pet[iii].PetExtent;
											}
											Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.pet[iii].NameTX));
											break;
										}
									}
									break;
									}
								}
							}
                    // Unlike in RemakeTwo, the new model is placed from ReBID and NpcIdB through
                    // RestoreTwoModel, so it does not need the old object after Destroy.
                    Old = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go;
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                    Old.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                    Destroy(Old.gameObject);
                    Tools.RestoreTwoModel(ReBID, reb.NpcIdB);
                    // Only the first completed record with this Id is updated.
                    break;
                }
            }   
        }
    }
}
