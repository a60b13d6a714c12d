/*
 * Turns the time since the save's ByTime stamp into a pending reward, Tbo, and shows it. The
 * player can then add it to Bo directly or take it through a rewarded ad. Mtbo has to run before
 * Refresh, because Refresh only displays and checks the Tbo already computed. Both buttons pay out
 * the current Tbo, then zero it and hide the panel, so each calculation can be claimed once.
 */
using UnityEngine;

public class InventoryPanelCtrl : MonoBehaviour
{
    public InventoryPanelManager InventoryPanelmanager;
    /// <summary>
    /// Caches the manager from the same GameObject; Refresh reads the view through it, so this must
    /// run first.
    /// </summary>
    public void Init()
    {
        InventoryPanelmanager = gameObject.GetComponent<InventoryPanelManager>();
    }
    /// <summary>
    /// Pending reward in the same units as Bo; it is zero after any payout.
    /// </summary>
    private long Tbo;

    /// <summary>
    /// 修为
    /// </summary>
    public void Mtbo()
    {
        // Elapsed time falls into one of three bands: a capped hour, whole minutes (the Minutes
        // component, 1 to 59 here), or leftover seconds clamped at zero when the clock is behind
        // the stored time. Only the first two bands also call AddEpN with the minute count.
        var time = System.DateTime.Now;
        var sp = time - UiManager._Instance.playerdata.AcctonArchive[0].ByTime;
        Debug.Log($"当前世界时间" + time + "/时间间隔" + sp.TotalSeconds);
        // TotalHours covers the whole span, so any gap of one hour or more (even days) is capped
        // at 3600 seconds.
        if (sp.TotalHours >= 1)
        {
            Tbo = 60 * 60;//一小时时间
            UiManager._Instance.MainPanelManager.MainPanelctrl.AddEpN(60);
            Debug.Log("lxsy60");
        }
        else
        {
            Debug.Log("不足1小时");
            var c = sp.Minutes;
            if (c >= 1)
            {
                Tbo = c * 60;
                UiManager._Instance.MainPanelManager.MainPanelctrl.AddEpN(c);
                Debug.Log("lxsy" + c);
            }
            else
            {
                Debug.Log("不足1分钟");
                int CountTime = (int)sp.TotalSeconds;
                if (CountTime < 0)
                {
                    CountTime = 0;
                }
                Tbo = CountTime;
            }
        }
        // Scales by the Ep of the level row at index Lxpp and then divides by 150, multiplying
        // first. For example, 30 minutes gives 1800, and with Ep 300 that becomes 1800 × 300 / 150
        // = 3600.
        Tbo = Tbo * DataManager._Instance.level[UiManager._Instance.playerdata.AcctonArchive[0].Lxpp].Ep / 150;
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void AdBtn()
    {
        // In the Windows editor the ad flow is skipped and the reward is granted at once through
        // Tools.AdLx.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Tools.AdLx(Tbo);
            Tbo = 0;
            this.gameObject.SetActive(false);
            return;
        }

        // The amount is copied to UiManager.Tim before Tbo is zeroed below, so it is still
        // available after this panel closes.
        UiManager._Instance.dreamType = 4;
        UiManager._Instance.Tim = Tbo;
        // The order ID has to exist before OnChargeRequest, which is passed UiManager.OdID.
        MakeOdID();//生成订单号
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "LXSY", 1.00, "LXSY", 1.00, "LXSY");
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
        Tbo = 0;
        this.gameObject.SetActive(false);

    }
    public void BoBtn()
    {
        UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo + Tbo;
        UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
        Tbo = 0;
        Tools.HinPanel(DataManager._Instance.language[43].StrShow);
        this.gameObject.SetActive(false);
    }

    private void MakeOdID()//生成订单号
    {
        string OdID;
        // The order ID is the device ID, the UTC time and a random number from 0 to 98
        // (Random.Range's int upper bound is exclusive), joined by underscores.
        var a = TalkingDataGA.GetDeviceId() + "_";
        if (a == null)
        {
            a = "Airen+";
        }
        OdID = a;
        var NowDateTime = System.DateTime.UtcNow;
        OdID = OdID + NowDateTime;
        var b = Random.Range(0, 99);
        OdID = OdID + "_" + b;
        UiManager._Instance.OdID = OdID;
        Debug.Log(OdID);
    }

    public void Refresh()
    {
        // Rewards under 50 are not offered; the panel just closes.
        if (Tbo < 50)
        {
            Back();
            return;
        }
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            // The rewarded ad is preloaded here so it can be shown when AdBtn is pressed.
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        InventoryPanelmanager.InventoryPanelview.Bo.text = Tbo.ToString();

    }


}
