/*
 * Drives an equipment upgrade panel. Refresh lists up to four owned tools and the stored attack
 * value. EquipRefresh selects one tool and shows either its max-level stars or the cost, success
 * rate and before/after stars for its next level. Intensify or AdInt then raise the tool's level,
 * and Intensify can lower it on a failed roll. PresentRefresh fills private selection state (NbID,
 * Eqlv, EqId, PropN, IntBo) from the DataManager improve table, and the upgrade methods read it
 * back, so a tool must be selected before upgrading. Init must run first because most methods
 * reach the view through EquipPanelmanager.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by Init from a component on the same GameObject; most methods dereference it with no
    /// null check.
    /// </summary>
    public EquipPanelManager EquipPanelmanager;
    /// <summary>
    /// Level of the selected tool while it can still be upgraded. EquipRefresh zeroes it for a tool
    /// at 19 or above, and AdInt and Intensify then refuse to run.
    /// </summary>
    int Eqlv;
    /// <summary>
    /// Running attack total, seeded from AcctonArchive[0].Attack in Refresh and written back there
    /// after every level change.
    /// </summary>
    int Ntip;
    /// <summary>
    /// Gold cost of the next upgrade, copied from the matching improve row by PresentRefresh and
    /// compared against AcctonArchive[0].Bo.
    /// </summary>
    long IntBo;
    /// <summary>
    /// Prop id passed to Refresh; it indexes both DataManager.prop (for the icon) and
    /// playerdata.AcctonProp (for the owned quantity).
    /// </summary>
    int PropID;
    /// <summary>
    /// Number of props the next upgrade consumes, from the improve row's Ep.
    /// </summary>
    int PropN;
    public GameObject Item;
    int SsID;
    /// <summary>
    /// Set when Refresh lists at least one tool; only Back clears it, so once set it stays true
    /// across later Refresh calls until Back runs.
    /// </summary>
    bool IsEq;
    /// <summary>
    /// Id of the selected tool in AcctonTool; -1 means nothing has been selected since the last
    /// Back.
    /// </summary>
    int NbID = -1;
    /// <summary>
    /// Index into DataManager.improve of the row for the current level; -1 until PresentRefresh
    /// finds a row.
    /// </summary>
    int EqId = -1;

    public void Init()
    {
        // Must be called before any method that touches EquipPanelview, otherwise
        // EquipPanelmanager is null.
        EquipPanelmanager = this.gameObject.GetComponent<EquipPanelManager>();
    }
    /// <summary>
    /// Resets every piece of selection state to its "nothing selected" value, so the next
    /// EquipRefresh takes its first-selection branch again. It then clears the list and deactivates
    /// the panel.
    /// </summary>
    public void Back()
    {
        Eqlv = 0;
        Ntip = 0;
        NbID = -1;
        IntBo = 0;
        PropID = 0;
        EqId = -1;
        IsEq = false;
        // Shows Ts again because EquipRefresh hides it on the first selection.
        EquipPanelmanager.EquipPanelview.Ts.gameObject.SetActive(true);
        EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(false);
        EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(false);
        UiManager._Instance.OptForObject = null;
        Item = null;
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            // Ads are handled by the Example component only outside WebGL, matching the platform
            // checks in Refresh and AdEqu.
            UiManager._Instance.Canvas.GetComponent<Example>().DisposeAds();
        }
        Eliminate();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// TipId is the first of four consecutive tool ids. For example, TipId 8 checks tools 8, 9, 10
    /// and 11, and only those with Lv above 0 get a list entry.
    /// </summary>
    public void Refresh(int TipId, int PropId)
    {
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        // Clears any entries from a previous Refresh before building new ones.
        Eliminate();
        for (int i = 0; i < 4; i++)
        {
            int ID = TipId + i;
            if (UiManager._Instance.playerdata.AcctonTool[ID].Lv > 0)
            {
                GameObject ToolObj = Instantiate(EquipPanelmanager.EquipPanelview.EquipItem, EquipPanelmanager.EquipPanelview.AContent.transform);
                ToolObj.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.language[DataManager._Instance.tool[ID].NameTX].StrShow;
                ToolObj.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(DataManager._Instance.tool[ID].IconId);
                // The entry carries the tool id so RefItem can find it later, and the level so its
                // own star display can match.
                ToolObj.GetComponent<EquipItem>().id = ID;
                ToolObj.GetComponent<EquipItem>().Lv = UiManager._Instance.playerdata.AcctonTool[ID].Lv;
                IsEq = true;
            }
        }
        if (IsEq)
        {//关闭提示文本
            EquipPanelmanager.EquipPanelview.EqTip.gameObject.SetActive(false);
        }
        else
        {//开启提示文本
            EquipPanelmanager.EquipPanelview.EqTip.gameObject.SetActive(true);
        }
        PropID = PropId;
        // The stored Attack is shown, and each level step below adds 20 to it.
        Ntip = UiManager._Instance.playerdata.AcctonArchive[0].Attack;
        EquipPanelmanager.EquipPanelview.NTip.text = UiManager._Instance.playerdata.AcctonArchive[0].Attack.ToString();
        EquipPanelmanager.EquipPanelview.Prop.sprite = Tools.ToIcon(DataManager._Instance.prop[PropID].IconId);
    }
    /// <summary>
    /// Unity's Destroy is deferred to the end of the frame, so childCount does not shrink during
    /// this loop and a forward index visits every child.
    /// </summary>
    public void Eliminate()
    {
        EquipPanelmanager.EquipPanelview.NTip.text = "";
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.AContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Marks the entry whose id matches as selected (type 1, highlight Image shown) and every other
    /// entry as unselected (type 0, highlight hidden).
    /// </summary>
    void RefItem(int id)
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.AContent.transform.childCount; i++)
        {
            if (EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).GetComponent<EquipItem>().id == id)
            {
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).GetComponent<EquipItem>().type = 1;
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).Find("Image").GetComponent<Image>().gameObject.SetActive(true);
            }
            else
            {
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).GetComponent<EquipItem>().type = 0;
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).Find("Image").GetComponent<Image>().gameObject.SetActive(false);
            }


        }
    }
    /// <summary>
    /// Selecting a tool. At 19 or above it shows the max-level view, zeroes Eqlv and clears EqId's
    /// usefulness for the upgrade guards. Below 19 it shows the upgrade view and fills costs via
    /// PresentRefresh.
    /// </summary>
    public void EquipRefresh(int ID, int lv, int PropId)
    {
        // NbID is still -1 only on the first selection after Back, so Ts is hidden once rather
        // than on every click.
        if (NbID == -1)
        {
            EquipPanelmanager.EquipPanelview.Ts.gameObject.SetActive(false);
        }
        NbID = ID;
        RefItem(NbID);
        if (lv >= 19)
        {
            EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(true);
            EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(false);
            EquipPanelmanager.EquipPanelview.AddDataText.text = DataManager._Instance.language[2].StrShow;
            Eqlv = 0;
            StarClear();
            StarShow(lv);
        }
        else
        {
            EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(false);
            EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(true);

            PresentRefresh(lv);
        }
    }
    /// <summary>
    /// Finds the improve row whose Lv equals the level, then shows its rate, prop cost and gold
    /// cost and stores them for Intensify. A second pass shows the next level's stars and value. If
    /// no row matches, the fields are left empty, and EqId, PropN and IntBo keep their earlier
    /// values.
    /// </summary>
    public void PresentRefresh(int LV)
    {
        PresentClear();
        Eqlv = LV;
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                OStarShow(Eqlv);
                // The rate text is a localized prefix followed by the row's Rate and a percent
                // sign, e.g. a Rate of 60 gives prefix + "60%".
                EquipPanelmanager.EquipPanelview.RateTips.text = DataManager._Instance.language[45].StrShow + DataManager._Instance.improve[i].Rate + "%";
                // The displayed value is level times 20. At level 5 it shows 100 here, and the
                // next-level line below shows 120.
                EquipPanelmanager.EquipPanelview.NumberVealue.text = (Eqlv * 20).ToString();
                PropN = DataManager._Instance.improve[i].Ep;
                EquipPanelmanager.EquipPanelview.PName.text = PropN.ToString();
                // Red marks a cost the player cannot currently pay; Intensify applies the same
                // comparisons before spending anything.
                if (UiManager._Instance.playerdata.AcctonProp[PropID].Quantity < PropN)
                {
                    EquipPanelmanager.EquipPanelview.PName.color = Color.red;
                }
                else
                {
                    EquipPanelmanager.EquipPanelview.PName.color = Color.white;
                }
                IntBo = DataManager._Instance.improve[i].Gold;
                EquipPanelmanager.EquipPanelview.IntBo.text = IntBo.ToString();
                if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < IntBo)
                {
                    EquipPanelmanager.EquipPanelview.IntBo.color = Color.red;
                }
                else
                {
                    EquipPanelmanager.EquipPanelview.IntBo.color = Color.white;
                }
                // Remembering the row index lets Intensify read this level's Rate without
                // searching again.
                EqId = i;
                break;
            }
        }
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            // Only needed when a row for the next level exists; otherwise Vealue and the next
            // stars stay cleared by PresentClear.
            if (DataManager._Instance.improve[i].Lv == Eqlv+1)
            {
                PStarShow(DataManager._Instance.improve[i].Lv);
                EquipPanelmanager.EquipPanelview.Vealue.text = (Eqlv * 20 + 20).ToString();
                break;
            }
        }
    }
    /// <summary>
    /// Empties the current and next text fields and both star rows so PresentRefresh always starts
    /// from a blank state.
    /// </summary>
    public void PresentClear()
    {
        EquipPanelmanager.EquipPanelview.NumberVealue.text = "";
        EquipPanelmanager.EquipPanelview.Vealue.text = "";
        EquipPanelmanager.EquipPanelview.RateTips.text = "";
        EquipPanelmanager.EquipPanelview.PName.text = "";
        OStarClear();
        PStarClear();
    }
    public void StarClear()
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.StarContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.StarContent.transform.GetChild(i).gameObject);
        }
    }
    public void OStarClear()
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.OStarContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.OStarContent.transform.GetChild(i).gameObject);
        }
    }
    public void PStarClear()
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.PStarContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.PStarContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Always draws three stars in StarContent, with levels grouped in bands of three above 1 (2–4,
    /// 5–7, … 17–19). Within a band, the first (level minus band base) stars take the band's higher
    /// icon and the rest the lower one. Example: level 5 has base 4, so star 0 gets icon 5 and
    /// stars 1 and 2 get icon 4. Level 1 keeps the prefab's own sprite, and levels above 19 draw
    /// nothing.
    /// </summary>
    public void StarShow(int strlv)
    {
        if (strlv == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
            }
        }
        else if (strlv <= 4)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                // strlv - i > 1 is true for the first strlv - 1 stars, e.g. level 3 gives two
                // icon-4 stars and one icon-3 star.
                if (strlv - i > 1)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(3);
                }

            }
        }
        else if (strlv <= 7)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                if (strlv - i > 4)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
            }
        }
        else if (strlv <= 10)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                if (strlv - i > 7)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }

            }
        }
        else if (strlv <= 13)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                if (strlv - i > 10)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
            }
        }
        else if (strlv <= 16)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                if (strlv - i > 13)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
            }
        }
        else if (strlv <= 19)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                if (strlv - i > 16)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(9);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
            }
        }

    }
    /// <summary>
    /// Same band rules as StarShow but draws into OStarContent, the current-level row of the
    /// upgrade view.
    /// </summary>
    public void OStarShow(int strlv)
    {
        if (strlv == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
            }
        }
        else if (strlv <= 4)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if (strlv - i > 1)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(3);
                }

            }
        }
        else if (strlv <= 7)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if (strlv - i > 4)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
            }
        }
        else if (strlv <= 10)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if (strlv - i > 7)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }

            }
        }
        else if (strlv <= 13)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if (strlv - i > 10)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
            }
        }
        else if (strlv <= 16)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if (strlv - i > 13)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
            }
        }
        else if (strlv <= 19)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if (strlv - i > 16)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(9);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
            }
        }

    }
    /// <summary>
    /// Same band rules for the next-level row in PStarContent. It has no separate level-1 case, so
    /// level 1 falls into the first band and draws three icon-3 stars instead of the prefab sprite.
    /// </summary>
    public void PStarShow(int strlv)
    {
        if (strlv <= 4)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if (strlv - i > 1)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(3);
                }

            }
        }
        else if (strlv <= 7)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if (strlv - i > 4)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
            }
        }
        else if (strlv <= 10)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if (strlv - i > 7)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }

            }
        }
        else if (strlv <= 13)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if (strlv - i > 10)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
            }
        }
        else if (strlv <= 16)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if (strlv - i > 13)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
            }
        }
        else if (strlv <= 19)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if (strlv - i > 16)
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(9);
                }
                else
                {
                    obj.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
            }
        }

    }
    /// <summary>
    /// Builds an order id of the form deviceId_utcTime_n, where n comes from Random.Range(0, 99)
    /// and so lies between 0 and 98, and stores it on UiManager for the charge request in AdEqu.
    /// </summary>
    void MakeOdID()
    {
        string DevID = TalkingDataGA.GetDeviceId() + "_";
        if (DevID == null) { DevID = "Airen+"; }
        DevID += System.DateTime.UtcNow;

        DevID += "_" + Random.Range(0, 99);
        UiManager._Instance.OdID = (DevID);
        Debug.Log(DevID);
    }
    /// <summary>
    /// Outside WebGL this only records dreamType 6 and an order id, reports a charge request, and
    /// shows a reward ad; the level is not changed on that path. On WebGL, AdInt runs at once.
    /// </summary>
    public void AdEqu()
    {
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            UiManager._Instance.dreamType = 6;
            MakeOdID();
            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "GGQH", 1, "GGQH", 1, "GGQH");
            var ctro = UiManager._Instance.Canvas.GetComponent<Example>();
            ctro.LoadExpressRewardAd();
            ctro.ShowExpressRewardAd();
        }
        else
        {
            AdInt();
        }
    }
    /// <summary>
    /// Free upgrade: the same guard as Intensify, then the level always rises by one with no gold,
    /// prop or rate check.
    /// </summary>
    public void AdInt()
    {
        // Eqlv 0 covers both "nothing selected" and the max-level view, so neither can be upgraded
        // through this path.
        if (Eqlv == 0 || NbID < 0 || EqId < 0)
        {
            Debug.Log("有问题" + Eqlv + "/" + NbID + "/" + EqId);
            return;
        }
        UiManager._Instance.playerdata.AcctonTool[NbID].Lv++;
        Eqlv = UiManager._Instance.playerdata.AcctonTool[NbID].Lv;
        // Each level step is worth 20.
        Ntip += 20;
        UiManager._Instance.playerdata.AcctonArchive[0].Attack = Ntip;
        EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
        // Item must already point at the selected list entry; it is dereferenced without a check.
        Item.GetComponent<EquipItem>().Lv = Eqlv;
        Item.GetComponent<EquipItem>().StarShow();
        // Saves the changed level and attack before the view is redrawn.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        RefreshGo();
    }
    /// <summary>
    /// Paid upgrade attempt. It checks gold first, then props, then that the level's rate is
    /// positive, and shows a different localized hint for each failure without spending anything.
    /// </summary>
    public void Intensify()
    {
        if (Eqlv == 0 || NbID < 0 || EqId < 0)
        {
            Debug.Log("有问题" + Eqlv + "/" + NbID + "/" + EqId);
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < IntBo)
        {
            Tools.HinPanel(DataManager._Instance.language[7].StrShow);
            return;
        }
        else if (UiManager._Instance.playerdata.AcctonProp[PropID].Quantity < PropN)
        {
            Tools.HinPanel(DataManager._Instance.language[8].StrShow);
            return;
        }
        else if (DataManager._Instance.improve[EqId].Rate > 0)
        {
            Tools.BoTShow(IntBo);
            // Reseeds Unity's random generator from the current tick count, cast to int, before
            // the roll.
            Random.InitState((int)System.DateTime.Now.Ticks);
            // Props are spent before the roll, so they are consumed whether the attempt succeeds
            // or fails.
            UiManager._Instance.playerdata.AcctonProp[PropID].Quantity = UiManager._Instance.playerdata.AcctonProp[PropID].Quantity - PropN;
            // Random.Range(1, 101) returns 1 to 100, so a Rate of 60 succeeds on rolls 1–60, i.e.
            // 60 out of 100 values.
            if (Random.Range(1, 101) <= DataManager._Instance.improve[EqId].Rate)
            {
                UiManager._Instance.playerdata.AcctonTool[NbID].Lv++;
                Eqlv = UiManager._Instance.playerdata.AcctonTool[NbID].Lv;
                // Each level gained adds 20 to attack, matching the level times 20 shown by
                // PresentRefresh.
                Ntip += 20;
                UiManager._Instance.playerdata.AcctonArchive[0].Attack = Ntip;
                EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
                Item.GetComponent<EquipItem>().Lv = Eqlv;
                Item.GetComponent<EquipItem>().StarShow();
            }
            else if (UiManager._Instance.playerdata.AcctonTool[NbID].Lv > 1)
            {
                UiManager._Instance.playerdata.AcctonTool[NbID].Lv--;
                Eqlv = UiManager._Instance.playerdata.AcctonTool[NbID].Lv;
                Ntip -= 20;
                UiManager._Instance.playerdata.AcctonArchive[0].Attack = Ntip;
                EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
                Item.GetComponent<EquipItem>().Lv = Eqlv;
                Item.GetComponent<EquipItem>().StarShow();
            }
        }
        else
        {
            Tools.HinPanel(DataManager._Instance.language[9].StrShow);
            return;
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        RefreshGo();
    }
    /// <summary>
    /// Redraws after a level change. Below 19 it refreshes costs for the new level; at 19 or above
    /// it switches to the max-level view.
    /// </summary>
    public void RefreshGo()
    {
        if (Eqlv < 19)
        {
            PresentRefresh(Eqlv);
        }
        else
        {
            EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(false);
            EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(true);
            StrongShow(Eqlv);
        }
    }
    /// <summary>
    /// Unlike the max branch of EquipRefresh, Eqlv keeps the level here rather than being zeroed,
    /// and the caption comes from Tools.StrHin instead of the language table.
    /// </summary>
    public void StrongShow(int lv)
    {
        Eqlv = lv;
        StarClear();
        EquipPanelmanager.EquipPanelview.AddDataText.text = Tools.StrHin(3);
        StarShow(lv);
    }
}
