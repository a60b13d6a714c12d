/*
 * Shows a map object's prayer or build panel. Refresh fills it from a mapprop entry in one of
 * three layouts chosen by n and keeps the cost in Bo. BoGo calls MainPanelctrl.Bu once the
 * player's Bo covers that cost, while AdGo goes through a reward ad on devices or FreeBu in the
 * editor. Both close the panel through Back, which clears the fields and the item list.
 */
using System;
using UnityEngine;

public class PrayPanelCtrl : MonoBehaviour
{
    public PrayPanelManager PrayPanelmanager;
    /// <summary>
    /// Cost copied from mapprop[m].Bo by Refresh and compared with the player's Bo in BoGo; Back
    /// resets it to 0.
    /// </summary>
    private long Bo;
    public int RoomID;
    private bool IsOK;

    public void Init()
    {
        PrayPanelmanager = gameObject.GetComponent<PrayPanelManager>();
    }

    /// <summary>
    /// Resets the stored state and the view; every exit path runs it, including Refresh when the
    /// entry cannot be shown.
    /// </summary>
    public void Back()
    {
        IsOK = false;
        RoomID = 0;
        Bo = 0;
        Cle();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Empties both texts and destroys the items listed under PF.
    /// </summary>
    private void Cle() {
        PrayPanelmanager.PrayPanelview.BoT.text = "";
        PrayPanelmanager.PrayPanelview.Name.text = "";
        for (int i = 0; i < PrayPanelmanager.PrayPanelview.PF.transform.childCount; i++)
        {
            Destroy(PrayPanelmanager.PrayPanelview.PF.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// m indexes mapprop and n picks the layout. n = 1 shows only the Gods image; n = 5 shows the
    /// icon and four outputs of makegroup rows bookId to bookId + 3, each looked up in prop by
    /// OutP; n = 6 shows four tool rows starting at bookId. With bookId 12 the rows used are 12,
    /// 13, 14 and 15. Any other n, or an entry whose NpcId is 0, closes the panel.
    /// </summary>
    public void Refresh(int m, int n) {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        Cle();
        if (DataManager._Instance.mapprop[m].NpcId != 0)
        {
            IsOK = true;
            Bo = DataManager._Instance.mapprop[m].Bo;
            PrayPanelmanager.PrayPanelview.BoT.text = Bo.ToString();
            PrayPanelmanager.PrayPanelview.Name.text = DataManager._Instance.language[DataManager._Instance.mapprop[m].Name].StrShow;
            if (n == 1)
            {
                PrayPanelmanager.PrayPanelview.Gods.gameObject.SetActive(true);
                PrayPanelmanager.PrayPanelview.Icon.gameObject.SetActive(false);
                PrayPanelmanager.PrayPanelview.PF.SetActive(false);
                PrayPanelmanager.PrayPanelview.Gods.sprite = Tools.ToIcon(DataManager._Instance.mapprop[m].NpcId);
            }else if (n == 5)
            {
                PrayPanelmanager.PrayPanelview.Gods.gameObject.SetActive(false);
                PrayPanelmanager.PrayPanelview.Icon.gameObject.SetActive(true);
                PrayPanelmanager.PrayPanelview.PF.SetActive(true);
                PrayPanelmanager.PrayPanelview.Icon.sprite = Tools.ToIcon(DataManager._Instance.mapprop[m].NpcId);
                for (int i = 0; i < 4; i++)
                {
                    GameObject go = Instantiate(PrayPanelmanager.PrayPanelview.Item, PrayPanelmanager.PrayPanelview.PF.transform);
                    go.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon
                        (DataManager._Instance.prop[DataManager._Instance.makegroup[DataManager._Instance.mapprop[m].bookId+i].OutP].IconId);
                    go.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = DataManager._Instance.language
                        [DataManager._Instance.prop[DataManager._Instance.makegroup[DataManager._Instance.mapprop[m].bookId + i].OutP].NameTX].StrShow;
                }
            }
            else if(n == 6)
            {
                PrayPanelmanager.PrayPanelview.Gods.gameObject.SetActive(false);
                PrayPanelmanager.PrayPanelview.Icon.gameObject.SetActive(true);
                PrayPanelmanager.PrayPanelview.PF.SetActive(true);
                PrayPanelmanager.PrayPanelview.Icon.sprite = Tools.ToIcon(DataManager._Instance.mapprop[m].NpcId);
                for (int i = 0; i < 4; i++)
                {
                    GameObject go = Instantiate(PrayPanelmanager.PrayPanelview.Item, PrayPanelmanager.PrayPanelview.PF.transform);
                    go.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.ToIcon
                        (DataManager._Instance.tool[DataManager._Instance.mapprop[m].bookId + i].IconId);
                    go.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = DataManager._Instance.language
                        [DataManager._Instance.tool[DataManager._Instance.mapprop[m].bookId + i].NameTX].StrShow;
                }
            }
            else
            {
                Back();
            }
        }
        else
        {
            Back();
        }

    }

    /// <summary>
    /// Checks the player's Bo against the stored cost: enough calls MainPanelctrl.Bu and closes,
    /// too little shows language[7] and leaves the panel open.
    /// </summary>
    public void BoGo() {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo >= Bo)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.Bu();
            Back();
        }
        else
        {
            Tools.HinPanel(DataManager._Instance.language[7].StrShow);
            return;
        }
    }

    /// <summary>
    /// On devices it tags the request with dreamType 5 and a new order ID, reports a charge request
    /// to TalkingData, then loads and shows a reward ad and closes; in the Windows editor it calls
    /// FreeBu directly.
    /// </summary>
    public void AdGo()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.dreamType = 5;
            MakeOdID();
            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID,
                "Buid",
                1,
                "Buid",
                1,
                "Buid");
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
            UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
            Back();
        }
        else {
            UiManager._Instance.MainPanelManager.MainPanelctrl.FreeBu();
            Back();
        }
    }
    /// <summary>
    /// Uses the same order ID format as the pedlar panel: device ID, UTC time and a random number
    /// from 0 to 98, joined by underscores.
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
}
