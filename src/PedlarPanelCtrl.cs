/*
 * Drives a pedlar order panel through three stages held in UiManager._Instance.TuanOK: 0 lets the
 * player pick one of six pedlar entries, 1 shows a progress bar while the order runs, and 2 lets
 * the player collect the listed rewards. Refresh rebuilds the panel for the current stage, and
 * Xuanze records the chosen entry in Mx. EpBtn then starts stage 1, during which ShowTime and
 * ShowP run on repeating timers until AcctonArchive[0].Ore reaches the target. PrBtn, or AdPr
 * after a reward ad, moves the maildata rewards into AcctonProp, resets to stage 0 and closes
 * through Back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PedlarPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Filled from the same GameObject by Init, which must run before any other method because each
    /// one reaches the view through it.
    /// </summary>
    public PedlarPanelManager PedlarPanelmanager;
    /// <summary>
    /// Index of the selected pedlar entry, or -1 for none; EpBtn refuses to start an order while it
    /// is negative, and Refresh sets it back to -1.
    /// </summary>
    public int Mx = -1;

    public void Init()
    {
        PedlarPanelmanager = gameObject.GetComponent<PedlarPanelManager>();
    }

    /// <summary>
    /// Clears the selected map object, destroys the listed items and stops the ShowTime and ShowP
    /// timers, so a later Refresh that starts them again does not leave two of each running.
    /// </summary>
    public void Back()
    {
        UiManager._Instance.OptForObject = null;
        Omit();
        CancelInvoke();
        UiManager._Instance.MainPanelManager.MainPanelctrl.MxTips();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds an order ID as device ID, "_", current UTC time, "_", and a random number from 0 to
    /// 98 (the int overload of Range excludes its maximum), stores it in UiManager._Instance.OdID
    /// for the charge event and logs it.
    /// </summary>
    void MakeOdID() {
        string odID = TalkingDataGA.GetDeviceId() + "_";
        if (odID == null) {
            odID = "Airen+";
        }
        odID += System.DateTime.UtcNow;
        odID += "_";
        odID += UnityEngine.Random.Range(0, 99);
        UiManager._Instance.OdID = odID;
        Debug.Log(odID);
    }
    /// <summary>
    /// Offers a reward ad for a finished order (stage 2); in any other stage it shows the
    /// language[330] hint. On devices it tags the request with dreamType 8 and a fresh order ID,
    /// reports a charge request to TalkingData, then loads and shows the ad; in the Windows editor
    /// it grants the ad reward at once through AdPr.
    /// </summary>
    public void ADgo() {
        if (UiManager._Instance.TuanOK == 2) {
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                UiManager._Instance.dreamType = 8;
                MakeOdID();
                TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID,
                    "MaoX",
                    1,
                    "MaoX",
                    1,
                    "MaoX");
                UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
                UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
            }
            else {
                AdPr();
            }
        }
        else {
            Tools.HinPanel(DataManager._Instance.language[330].StrShow);
        }
    }
    /// <summary>
    /// Moves MGC to the position stored in the first mapreb entry; used when a pending
    /// ShortcutAGrid is cleared.
    /// </summary>
    void Tomap() {
        UiManager._Instance.MGC.transform.position = new Vector3(DataManager._Instance.mapreb[0].PositionX,
        DataManager._Instance.mapreb[0].PositionY,
        DataManager._Instance.mapreb[0].PositionZ);
    }
    /// <summary>
    /// Rebuilds the panel for the current TuanOK stage; on devices it also preloads a reward ad so
    /// ADgo can show one. Omit clears the old items first and Mx returns to -1, so any earlier
    /// selection is dropped.
    /// </summary>
    public void Refresh() {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        Debug.Log(UiManager._Instance.TuanOK);
        Omit();
        Mx = -1;
        // Stage 0 lists the first six pedlar entries with icon, name and price (APropId plus the
        // language[48] suffix), each tagged with its index in PedlarItem.str so a click can report
        // which entry it is.
        if (UiManager._Instance.TuanOK == 0) {
            PedlarPanelmanager.PedlarPanelview.Text.gameObject.SetActive(false);
            PedlarPanelmanager.PedlarPanelview.Mx.gameObject.SetActive(true);
            PedlarPanelmanager.PedlarPanelview.Tips.text = DataManager._Instance.language[49].StrShow;
            for(int i = 0; i < 6; i++) {
                GameObject go = Instantiate(PedlarPanelmanager.PedlarPanelview.PedlarItem,PedlarPanelmanager.PedlarPanelview.Content.transform);
                go.transform.Find("Prop").GetComponent<Image>().sprite = Tools.ToIcon(DataManager._Instance.pedlar[i].NpcId);
                go.transform.Find("Name").GetComponent<Text>().text = DataManager._Instance.language[DataManager._Instance.pedlar[i].Type].StrShow;
                go.transform.Find("Price").GetComponent<Text>().text = DataManager._Instance.pedlar[i].APropId.ToString()+
                    DataManager._Instance.language[48].StrShow;
                go.GetComponent<PedlarItem>().str = i;
            }
            PedlarPanelmanager.PedlarPanelview.Ep.color = Color.white;
            PedlarPanelmanager.PedlarPanelview.Ep.text = DataManager._Instance.language[314].StrShow;
            // A nonzero ShortcutAGrid is cleared, the map view is sent back to mapreb[0] and the
            // main panel's ShowMn runs; the stage-2 branch below does the same.
            if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid != 0)
            {
                Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid);
                UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = 0;
                Tomap();
                UiManager._Instance.MainPanelManager.MainPanelctrl.ShowMn();
            }
        }
        else {
            // Stages 1 and 2 list the rewards in maildata: prop icon, quantity taken from state,
            // and prop name.
            PedlarPanelmanager.PedlarPanelview.Text.gameObject.SetActive(true);
            PedlarPanelmanager.PedlarPanelview.Mx.gameObject.SetActive(false);
            PedlarPanelmanager.PedlarPanelview.Tips.text = DataManager._Instance.language[50].StrShow;
            for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
            {
                GameObject go = Instantiate(PedlarPanelmanager.PedlarPanelview.PropItem, PedlarPanelmanager.PedlarPanelview.Maox.transform);
                go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon
                    (DataManager._Instance.prop[UiManager._Instance.playerdata.maildata[i].Id].IconId);
                go.transform.Find("Quantity").GetComponent<Text>().text = UiManager._Instance.playerdata.maildata[i].state.ToString();
                go.transform.Find("Name").GetComponent<Text>().text = DataManager._Instance.language
                    [DataManager._Instance.prop[UiManager._Instance.playerdata.maildata[i].Id].NameTX].StrShow;
            }
            if (UiManager._Instance.TuanOK == 1)
            {
                // ShowTime runs at once and then every second to update the bar; ShowP waits 10
                // seconds, then repeats every 10 seconds to redraw the reward list if its length
                // changed.
                InvokeRepeating(nameof(ShowTime) , 0f, 1f);
                InvokeRepeating(nameof(ShowP), 10f, 10f);
            }
            else
            {
                // Stage 2, or any other nonzero value, just shows a full bar and starts no timers.
                PedlarPanelmanager.PedlarPanelview.Jd.value = 1;
                if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid != 0)
                {
                    Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid);
                    UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = 0;
                    Tomap();
                    UiManager._Instance.MainPanelManager.MainPanelctrl.ShowMn();
                }
            }
        }
    }
    /// <summary>
    /// Timer body for stage 1. Food holds the chosen entry plus one, so pedlar[Food - 1].APropNum
    /// is the target: with Ore 30 and a target of 120 the bar reads 0.25. Once Ore reaches the
    /// target the bar fills and the stage becomes 2; the next tick takes the outer else, which
    /// stops both timers and redraws the rewards once through ShowP. While Food is 0 a tick does
    /// nothing.
    /// </summary>
    void ShowTime() {
        if (UiManager._Instance.TuanOK == 1){
            if (UiManager._Instance.playerdata.AcctonArchive[0].Food > 0)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].Ore < DataManager._Instance.pedlar[UiManager._Instance.playerdata.AcctonArchive[0].Food - 1].APropNum)
                {
                    PedlarPanelmanager.PedlarPanelview.Jd.value = 
                        (float)UiManager._Instance.playerdata.AcctonArchive[0].Ore
                        /(float)DataManager._Instance.pedlar[UiManager._Instance.playerdata.AcctonArchive[0].Food - 1].APropNum;
                }
                else {
                    PedlarPanelmanager.PedlarPanelview.Jd.value = 1;
                    UiManager._Instance.TuanOK = 2;
                }
            }
        }else{
            PedlarPanelmanager.PedlarPanelview.Jd.value = 1;
            CancelInvoke();
            ShowP();
        }
        
    }
    /// <summary>
    /// Rebuilds the reward list only when the number of shown items differs from maildata.Count;
    /// equal counts are treated as up to date, even if quantities changed.
    /// </summary>
    void ShowP() {
        if (PedlarPanelmanager.PedlarPanelview.Maox.transform.childCount != UiManager._Instance.playerdata.maildata.Count) {
            for (int i = 0; i < PedlarPanelmanager.PedlarPanelview.Maox.transform.childCount; i++) {
                Destroy(PedlarPanelmanager.PedlarPanelview.Maox.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
            {
                GameObject go = Instantiate(PedlarPanelmanager.PedlarPanelview.PropItem, PedlarPanelmanager.PedlarPanelview.Maox.transform);
                go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon
                    (DataManager._Instance.prop[UiManager._Instance.playerdata.maildata[i].Id].IconId);
                go.transform.Find("Quantity").GetComponent<Text>().text = UiManager._Instance.playerdata.maildata[i].state.ToString();
                go.transform.Find("Name").GetComponent<Text>().text = DataManager._Instance.language
                    [DataManager._Instance.prop[UiManager._Instance.playerdata.maildata[i].Id].NameTX].StrShow;
            }
        }
    }
    /// <summary>
    /// Called with an entry index when the player picks an item: stores it in Mx, hides the
    /// highlight on the other items, and shows the entry's cost APropId, in red when PlayerPower is
    /// below it.
    /// </summary>
    public void Xuanze(int y) {
        Mx = y;

        RefItem(y);
        PedlarPanelmanager.PedlarPanelview.Ep.text = DataManager._Instance.pedlar[y].APropId.ToString();
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.pedlar[y].APropId)
        {
            PedlarPanelmanager.PedlarPanelview.Ep.color = Color.red;
        }
        else {
            PedlarPanelmanager.PedlarPanelview.Ep.color = Color.white;
        }
    }
    /// <summary>
    /// Turns off the "Image" child of every listed item whose PedlarItem.str differs from id; the
    /// chosen item's highlight is left as it is.
    /// </summary>
    void RefItem(int id) {
        for(int i = 0; i < PedlarPanelmanager.PedlarPanelview.Content.transform.childCount; i++) {
            if (PedlarPanelmanager.PedlarPanelview.Content.transform.GetChild(i).GetComponent<PedlarItem>().str != id) {
                PedlarPanelmanager.PedlarPanelview.Content.transform.GetChild
                    (i).Find("Image").GetComponent<Image>().gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys all children of both the entry list (Content) and the reward list (Maox); Unity
    /// carries out Destroy at the end of the frame.
    /// </summary>
    public void Omit() {
        for(int i = 0; i < PedlarPanelmanager.PedlarPanelview.Content.transform.childCount; i++) {
            Destroy(PedlarPanelmanager.PedlarPanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < PedlarPanelmanager.PedlarPanelview.Maox.transform.childCount; i++)
        {
            Destroy(PedlarPanelmanager.PedlarPanelview.Maox.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Starts an order for the entry in Mx. With nothing chosen it shows language[49]; without
    /// enough PlayerPower for the cost it shows language[3] and changes nothing.
    /// </summary>
    public void EpBtn() {
        if (Mx < 0) {
            Tools.HinPanel(DataManager._Instance.language[49].StrShow);
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= DataManager._Instance.pedlar[Mx].APropId)
        {
            // The same reset of a pending shortcut as in Refresh, written out inline.
            if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid != 0)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = 0;
                UiManager._Instance.MGC.transform.position = new Vector3(DataManager._Instance.mapreb[0].PositionX,
                DataManager._Instance.mapreb[0].PositionY,
                DataManager._Instance.mapreb[0].PositionZ);
                UiManager._Instance.MainPanelManager.MainPanelctrl.ShowMn();
            }
            // AbbEpN receives the entry cost. Food is then set to Mx + 1 so that 0 still means no
            // order (entry 2 is stored as 3), progress restarts at 0 and the stage becomes 1.
            UiManager._Instance.MainPanelManager.MainPanelctrl.AbbEpN(DataManager._Instance.pedlar[Mx].APropId);
            UiManager._Instance.playerdata.AcctonArchive[0].Food = Mx + 1 ;
            UiManager._Instance.playerdata.AcctonArchive[0].Ore = 0;
            UiManager._Instance.TuanOK = 1;
            // If the MrNpc is not already marked busy, it is set up for this order: Op reset, Tp
            // from the entry's AGold, Type as Mx * 5 (entry 3 gives 15), then Maox is called.
            if (!UiManager._Instance.Mnpc.GetComponent<MrNpc>().Mx) {
                UiManager._Instance.Mnpc.GetComponent<MrNpc>().Op = 0;
                UiManager._Instance.Mnpc.GetComponent<MrNpc>().Tp = DataManager._Instance.pedlar[Mx].AGold;
                UiManager._Instance.Mnpc.GetComponent<MrNpc>().Mx = true;
                UiManager._Instance.Mnpc.GetComponent<MrNpc>().Type = Mx * 5;
                UiManager._Instance.Mnpc.GetComponent<MrNpc>().Maox();
            }
            Back();
        }
        else {
            Tools.HinPanel(DataManager._Instance.language[3].StrShow);
        }
    }

    /// <summary>
    /// Collects a finished order (stage 2); otherwise shows language[330]. Each reward still
    /// flagged with orderNum 1 is added to the matching AcctonProp quantity and capped at
    /// GridNumber: 95 held plus 10 with a cap of 99 gives 99. Rewards whose item already sits at
    /// the cap are skipped, and the list is cleared afterwards anyway.
    /// </summary>
    public void PrBtn() {
        if (UiManager._Instance.TuanOK == 2) {
            for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++) {
                if (UiManager._Instance.playerdata.maildata[i].orderNum == 1 &&
                    UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                {
                    int a = UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity + UiManager._Instance.playerdata.maildata[i].state;
                    if (a > UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                    {
                        UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity = a;
                    }
                    // Clearing the flag keeps the same entry from being granted twice; a popup
                    // then shows the item name and the amount added.
                    UiManager._Instance.playerdata.maildata[i].orderNum = 0;
                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[UiManager._Instance.playerdata.maildata[i].Id].NameTX].StrShow + " + " + UiManager._Instance.playerdata.maildata[i].state.ToString());
                }
            }
            // Ends the order: rewards cleared, Food and Ore zeroed, stage back to 0, and the MrNpc
            // released (Type -1, Mx false) so EpBtn can set it up again.
            UiManager._Instance.playerdata.maildata.Clear();
            Debug.Log(UiManager._Instance.playerdata.maildata.Count);
            UiManager._Instance.playerdata.AcctonArchive[0].Food = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].Ore = 0;
            UiManager._Instance.TuanOK = 0;
            UiManager._Instance.Mnpc.GetComponent<MrNpc>().Type = -1;
            UiManager._Instance.Mnpc.GetComponent<MrNpc>().Mx = false;
            Back();
        }
        else
        {
            Tools.HinPanel(DataManager._Instance.language[330].StrShow);
        }
    }
    /// <summary>
    /// Works like PrBtn, but each reward amount is multiplied by j = 10 before the cap: state 3
    /// adds 30, and the popup shows 30. ADgo calls it directly in the Windows editor.
    /// </summary>
    public void AdPr() {
        if (UiManager._Instance.TuanOK == 2)
        {
            int j = 10;
            for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
            {
                if (UiManager._Instance.playerdata.maildata[i].orderNum == 1 &&
                    UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                {
                    int a = UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity + UiManager._Instance.playerdata.maildata[i].state * j;
                    if (a > UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                    {
                        UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonProp[UiManager._Instance.playerdata.maildata[i].Id].Quantity = a;
                    }
                    UiManager._Instance.playerdata.maildata[i].orderNum = 0;
                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[UiManager._Instance.playerdata.maildata[i].Id].NameTX].StrShow + " + " + (UiManager._Instance.playerdata.maildata[i].state*j).ToString());
                }
            }
            UiManager._Instance.playerdata.maildata.Clear();
            Debug.Log(UiManager._Instance.playerdata.maildata.Count);
            UiManager._Instance.playerdata.AcctonArchive[0].Food = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].Ore = 0;
            UiManager._Instance.TuanOK = 0;
            UiManager._Instance.Mnpc.GetComponent<MrNpc>().Type = -1;
            UiManager._Instance.Mnpc.GetComponent<MrNpc>().Mx = false;
            Back();
        }
        else
        {
            Tools.HinPanel(DataManager._Instance.language[330].StrShow);
        }
    }
}
