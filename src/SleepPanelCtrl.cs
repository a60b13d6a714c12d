/*
 * Runs a sleep panel that restores player power (Ep) over time. Sleep starts or ends sleeping,
 * LateUpdate adds 2 power about once a second up to MaxEp, and Back undoes the sleeping state and
 * saves the account. While the player sleeps, the Body child is hidden, PlayerMoveAi is marked
 * busy and the SleepTree on its go is given Sleep(1); Back reverses each of these. The four dream
 * methods each build an order id, send a charge request through TDGAVirtualCurrency, set
 * UiManager.dreamType to a value from 1 to 4 and show a reward ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SleepPanelCtrl : MonoBehaviour
{
    public SleepPanelManager SleepPanelmanager;
    public int Ep;//现有体力
    /// <summary>
    /// Init and Refresh overwrite this from the archive; if the stored maximum is 0, the float
    /// division in Refresh gives infinity or NaN rather than throwing.
    /// </summary>
    public int MaxEp = 1;//最大体力
    public bool isSleep;//是否睡眠
    /// <summary>
    /// Seconds left until the next power tick; reset to 1 after each tick and whenever sleep ends.
    /// </summary>
    public float SleepTime = 1;//睡眠时间
    /// <summary>
    /// Holds the power after a tick before it is capped at MaxEp.
    /// </summary>
    public int m;
    public void Init()
    {
        SleepPanelmanager = gameObject.GetComponent<SleepPanelManager>();
        Ep = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        MaxEp = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
    }
    public void Back()
    {
        // Refresh runs first, which also clears isSleep and reloads Ep and MaxEp.
        Refresh();
        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isBusy = false;
        // PlayerMoveAi.go must carry a SleepTree component; otherwise GetComponent returns null
        // and the Sleep(0) call throws.
        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<SleepTree>().Sleep(0);
        SleepPanelmanager.SleepPanelview.Tips.gameObject.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(0);
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
        UiManager._Instance.player.transform.Find("Body").gameObject.SetActive(true);
        UiManager._Instance.isSleepNow = false;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Sleep schedules this through Invoke 0.5 s after a guide step completes; CancelInvoke drops
    /// any other pending GuideR calls.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        CancelInvoke("GuideR");
    }
    void MakeOdID()
    {
        // The id is built as the device id, "_", the current UTC time as text, "_" and a random
        // integer from 0 to 98, because the int overload of Random.Range excludes the upper bound.
        string odID = TalkingDataGA.GetDeviceId() + "_";
        if (odID == null)
        {
            odID = "Lorsavia+";
        }
        odID = odID + DateTime.UtcNow;
        odID = odID + "_" + UnityEngine.Random.Range(0, 99);
        UiManager._Instance.OdID = odID;
        Debug.Log(odID);
    }
    //充钱做梦
    public void CmDream()
    {
        MakeOdID();
        // The four dream methods differ only in the item string, the fifth argument (10 here, 1 in
        // the others) and the dreamType value written next.
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "FCM", (double)1, "GG", (double)10, "YL");
        UiManager._Instance.dreamType = 1;
        // The ad is loaded right before it is shown; Refresh also preloads it each time the panel
        // is refreshed.
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }
    //钱梦
    public void QmDream()
    {
        MakeOdID();
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "DMM", (double)1, "GG", (double)1, "YL");
        UiManager._Instance.dreamType = 2;
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }
    //费梦
    public void FtDream()
    {
        MakeOdID();
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "FTM", (double)1, "GG", (double)1, "YL");
        UiManager._Instance.dreamType = 3;
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }
    //礼梦
    public void LcDream()
    {
        MakeOdID();
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "FYM", (double)1, "GG", (double)1, "YL");
        UiManager._Instance.dreamType = 4;
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }
    /// <summary>
    /// 睡眠
    /// </summary>
    public void Sleep()
    {
        // At full power the panel closes with a hint instead of starting sleep. Ep and MaxEp are
        // the values cached by the last Init, Refresh or RefreshTwo.
        if (MaxEp == Ep)
        {
            Back();
            Tools.HinPanel(Tools.StrHin(563));
            return;
        }
        // Sleep acts as a toggle: one call starts sleeping, and a call while isSleep is true ends
        // sleep through Back.
        if (!isSleep)
        {
            UiManager._Instance.isSleepNow = true;
            SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(564);
            SleepPanelmanager.SleepPanelview.Bg.gameObject.SetActive(false);
            SleepPanelmanager.SleepPanelview.Tips.gameObject.SetActive(true);
            UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(1);
            UiManager._Instance.player.transform.Find("Body").gameObject.SetActive(false);
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isBusy = true;
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<SleepTree>().Sleep(1);
            isSleep = true;
            // If the current guide step has Type 6, each start of sleep counts toward it. When
            // GuidePar reaches the step's Par, the counter resets, GuideId advances by one and
            // GuideR runs 0.5 s later; for example, Par 2 needs two sleep starts.
            for (int i = 0; i < DataManager._Instance.guide.Count; i++)
            {
                if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                {
                    if (DataManager._Instance.guide[i].Type == 6)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar++;
                        if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                        {
                            Tools.HinPanel(Tools.StrHin(619));
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            Invoke("GuideR",0.5f) ;
                        }
                    }
                    // The search stops at the first guide entry with the current GuideId, whether
                    // or not that entry has Type 6.
                    break;
                }
            }
        }
        else
        {
            isSleep = false;
            SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(565);
            SleepPanelmanager.SleepPanelview.Bg.gameObject.SetActive(true);
            // Reset so the next sleep waits a full second before its first tick.
            SleepTime = 1;
            Back();
        }
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        // Prepares the panel for the awake state and loads the reward ad in advance, so a dream
        // button can show it.
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        isSleep = false;
        Ep = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        MaxEp = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
        SleepPanelmanager.SleepPanelview.NowEp.text = Ep.ToString() + "/" + MaxEp.ToString();
        // Fill ratio of the power bar; 30 of 100 gives 0.3, and the float casts keep integer
        // division from turning it into 0.
        SleepPanelmanager.SleepPanelview.Ep.value =  (float)Ep / (float)MaxEp;
        SleepPanelmanager.SleepPanelview.Face.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(UiManager._Instance.playerdata.Face);
        SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(565);
        SleepPanelmanager.SleepPanelview.Bg.gameObject.SetActive(true);
    }
    /// <summary>
    /// Lighter refresh used on each sleep tick: it updates only the cached power and the bar, and
    /// leaves isSleep and the button alone.
    /// </summary>
    public void RefreshTwo()
    {
        Ep = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        MaxEp = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
        SleepPanelmanager.SleepPanelview.NowEp.text = Ep.ToString() + "/" + MaxEp.ToString();
        SleepPanelmanager.SleepPanelview.Ep.value = (float)Ep / (float)MaxEp;
    }
    private void LateUpdate()
    {
        // Ticks only while sleeping and compares against the Ep from the last RefreshTwo. Once Ep
        // reaches MaxEp, the else branch shows the full-power hint and stops sleeping, but the
        // panel stays open.
        if (isSleep == true)
        {
            if (Ep < MaxEp)
            {
                SleepTime -= Time.deltaTime;
                if (SleepTime <= 0)
                {
                    // With MaxEp 100, power 97 gives m = 99, which is stored as is, while power 99
                    // gives 101, which is capped to 100.
                    m = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower + 2;
                    if (m < MaxEp)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = m;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = MaxEp;
                    }
                    RefreshTwo();
                    SleepTime = 1;
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(563));
                SleepPanelmanager.SleepPanelview.SleepBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(564);
                SleepTime = 1;
                isSleep = false;
            }     
        }
    }
}
