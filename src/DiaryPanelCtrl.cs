/*
 * Runs the diary panel's max-energy reward button. On a device it tags a rewarded-ad request with
 * a fresh order id and shows the ad. In the Windows editor it grants the reward at once. Either
 * way the panel hides itself afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class DiaryPanelCtrl : MonoBehaviour
{
    public DiaryPanelManager DiaryPanelmanager;
    public bool isTask;

    public void Init()
    {
        DiaryPanelmanager = this.gameObject.GetComponent<DiaryPanelManager>();
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Clear()
    {

    }

    /// <summary>
    /// Builds the order id from the device id, an underscore, the current UTC time in DateTime's
    /// default text form, another underscore and a random number from 0 to 98 (the integer
    /// Random.Range excludes its upper bound). It stores the id on UiManager, and AdBtn passes it
    /// to the charge request.
    /// </summary>
    void MakeOdID()
    {
        string key;
        key = TalkingDataGA.GetDeviceId() + "_";
        if (key == null)
            key = "Lorsavia+";
        key += System.DateTime.UtcNow;
        key += "_" + UnityEngine.Random.Range(0, 99);
        UiManager._Instance.OdID = key;
        Debug.Log(key);
    }
    public void Refreshc()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
    }
    public void AdBtn()
    {
       
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                UiManager._Instance.dreamType = 1;
                MakeOdID();
                TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "MaxEP", 1, "MaxEP", 1, "MaxEP");
                UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
                UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
            }
            else
            {
                Debug.Log("MaxEp");
                // The editor path adds 10 to MaxPlayerPower and clamps at 9999; for example 9995
                // becomes 10005 and is set back to 9999.
                if (UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower < 9999)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower += 10;
                    if (UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower >= 9999)
                        UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower = 9999;
                }
                else
                    UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower = 9999;


                UiManager._Instance.MainPanelManager.MainPanelview.EpMax.text = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
                UiManager._Instance.MainPanelManager.MainPanelctrl.MaxEp();
                Tools.HinPanel(DataManager._Instance.language[342].StrShow);

            }
        
        Back();
    }
    public void Refresh()
    {

    }
}
