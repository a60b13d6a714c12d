/*
 * Runs a paid draw panel. Refresh picks five prize rows for a tier and the reward that the rare
 * outcome grants. NiuD charges Pniu from the Bo balance for one draw, and ADan or Adcj grant ten
 * draws after an ad. Every draw goes through Coj, which advances a counter in the first archive
 * entry, then either grants the rare reward or adds one of the five props. Init must run before
 * Refresh, and Refresh must run before any draw, because Coj reads the fields that Refresh fills.
 * Back clears those fields, saves the account and hides the panel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using Newtonsoft.Json.Linq;

public class NiuPanelCtrl : MonoBehaviour {
    public NiuPanelManager NiuPanelmanager;
    /// <summary>
    /// Row indices into the niudan table, one per slot. A value of -1 means no row is chosen yet,
    /// so the first Sui call for that slot can return any row in the tier.
    /// </summary>
    public int GpA = -1;
    public int GpB = -1;
    public int GpC = -1;
    public int GpD = -1;
    public int GpE = -1;
    /// <summary>
    /// Prop ids read from the chosen niudan rows. The icons show them, and Coj grants them.
    /// </summary>
    int Propa = 0;
    int Propb = 0;
    int Propc = 0;
    int Propd = 0;
    int Prope = 0;
    /// <summary>
    /// Type is the tier offset passed to Refresh. It sets the start of the four-tool window in
    /// LuckProp and the row range in Sui.
    /// </summary>
    int Type = 0;
    /// <summary>
    /// DaJi is the AcctonTool index that the rare outcome unlocks. A value of 0 makes the rare
    /// outcome pay Boxy instead.
    /// </summary>
    int DaJi = 0;
    /// <summary>
    /// Pniu is the Bo cost of one paid draw. NiuD will not draw while it is 0.
    /// </summary>
    int Pniu = 0;
    int Boxy = 0;
    public void Init() {
        NiuPanelmanager = gameObject.GetComponent<NiuPanelManager> ();
    }

    public void Back()
    {
        // Resets every draw field so a reopened panel starts fresh, then saves the account and
        // clears OptForObject before hiding.
        GpA = -1;
        GpB = -1;
        GpC = -1;
        GpD = -1;
        GpE = -1;
        Propa = 0;
        Propb = 0;
        Propc = 0;
        Propd = 0;
        Prope = 0;
        Boxy = 0;
        DaJi = 0;
        Type = 0;
        Pniu = 0;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.OptForObject = null;
        gameObject.SetActive(false);
    }

    void LuckBo()
    {
        // Types 0, 4 and 8 each get their own Boxy amount, and any other Type falls through to the
        // last one.
        if (Type == 0)
            Boxy = 588;
        else if (Type == 4)
            Boxy = 888;
        else if(Type == 8)
            Boxy = 1388;
        else
            Boxy = 1888;
    }

    public void LuckProp(){ 
        // Takes the first tool from AcctonTool[Type] to AcctonTool[Type+3] whose Lv is 0. For
        // example, with Type 4 and tools 4 and 5 already levelled, DaJi becomes 6. If none is
        // found, or the match is index 0, DaJi stays 0 and the panel shows the Boxy amount.
        DaJi = 0;
        for (int i = 0; i < 4 ;i++)
        {
            if(UiManager._Instance.playerdata.AcctonTool[Type + i].Lv == 0)
            {
                DaJi = Type + i;
                break;
            }
        } 
        if (DaJi > 0)
        {
            NiuPanelmanager.NiuPanelview.Prop.sprite = Tools.ToIcon(DataManager._Instance.tool[DaJi].IconId);
            NiuPanelmanager.NiuPanelview.Name.text = DataManager._Instance.language[DataManager._Instance.tool[DaJi].NameTX].StrShow;
        }
        else
        {
            NiuPanelmanager.NiuPanelview.Prop.sprite = Tools.ToIcon(38);
            NiuPanelmanager.NiuPanelview.Name.text = Boxy.ToString() + DataManager._Instance.language[38].StrShow;
        }
    }

    public void Refresh(int Ty,int Pro)
    {
        
        Type = Ty;
        Pniu = Pro;
        // LuckBo must run before LuckProp, because the fallback text in LuckProp prints Boxy.
        LuckBo();
        LuckProp();
        // Each slot passes in its previous row so Sui can avoid repeating it.
        GpA = Sui(GpA,Type);
        GpB = Sui(GpB, Type);
        GpC = Sui(GpC, Type);
        GpD = Sui(GpD, Type);
        GpE = Sui(GpE, Type);
        // Each slot reads its own column of its row: AId for slot A through EId for slot E.
        Propa = DataManager._Instance.niudan[GpA].AId;
        Propb = DataManager._Instance.niudan[GpB].BId;
        Propc = DataManager._Instance.niudan[GpC].CId;
        Propd = DataManager._Instance.niudan[GpD].DId;
        Prope = DataManager._Instance.niudan[GpE].EId;

        NiuPanelmanager.NiuPanelview.PropA.sprite = Tools.ToIcon(DataManager._Instance.prop[Propa].IconId);
        NiuPanelmanager.NiuPanelview.PropB.sprite = Tools.ToIcon(DataManager._Instance.prop[Propb].IconId);
        NiuPanelmanager.NiuPanelview.PropC.sprite = Tools.ToIcon(DataManager._Instance.prop[Propc].IconId);
        NiuPanelmanager.NiuPanelview.PropD.sprite = Tools.ToIcon(DataManager._Instance.prop[Propd].IconId);
        NiuPanelmanager.NiuPanelview.PropE.sprite = Tools.ToIcon(DataManager._Instance.prop[Prope].IconId);

        NiuPanelmanager.NiuPanelview.PropN.text = Pniu.ToString();
    }

    void Coj()
    {
        
        UiManager._Instance.playerdata.AcctonArchive[0].DjMaxNum = UiManager._Instance.playerdata.AcctonArchive[0].DjMaxNum + 1;
        // A gg below 100 wins the rare outcome. After the increment, a count under 50 forces a
        // loss and a count over 200 forces a win. From 50 to 200 the chance is 100 in 10000, or
        // 1%.
        int gg = UnityEngine.Random.Range(0, 10000);
        if (UiManager._Instance.playerdata.AcctonArchive[0].DjMaxNum > 200)
        {
            gg = 1;
        }else if(UiManager._Instance.playerdata.AcctonArchive[0].DjMaxNum < 50)
        {
            gg = 100;
        }
        if (gg < 100)
        {
            // A win resets the counter. With DaJi 0 it adds Boxy to Bo; otherwise it sets the tool
            // at DaJi to Lv 1 and adds 20 Attack.
            UiManager._Instance.playerdata.AcctonArchive[0].DjMaxNum = 0;
            if (DaJi == 0)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo + Boxy;
                UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
                Tools.HinPanel(DataManager._Instance.language[40].StrShow);
                Tools.UpdateAccount(DataManager._Instance.Curret);
            }
            else
            {
                UiManager._Instance.playerdata.AcctonTool[DaJi].Lv = 1;
                UiManager._Instance.playerdata.AcctonArchive[0].Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack + 20;
                Tools.HinPanel(DataManager._Instance.language[41].StrShow);
                Tools.UpdateAccount(DataManager._Instance.Curret);
            }
            // Moves the shown prize on to the next unlevelled tool, or to Boxy once every tool in
            // the window is levelled.
            LuckProp();
        }
        else
        {
            // P from 0 to 14 gives A, 15 to 29 gives B, 30 to 49 gives C, 50 to 69 gives D, and 70
            // to 99 gives E. That is 15%, 15%, 20%, 20% and 30%.
            int P = UnityEngine.Random.Range(0, 100);
            if (P < 15)
            {
                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Propa].NameTX].StrShow + " + 1");
                UiManager._Instance.playerdata.AcctonProp[Propa].Quantity ++;
            }else if(P < 30)
            {
                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Propb].NameTX].StrShow + " + 1");
                UiManager._Instance.playerdata.AcctonProp[Propb].Quantity ++;
            }else if(P < 50)
            {
                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Propc].NameTX].StrShow + " + 1");
                UiManager._Instance.playerdata.AcctonProp[Propc].Quantity ++;
            }else if(P < 70)
            {
                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Propd].NameTX].StrShow + " + 1");
                UiManager._Instance.playerdata.AcctonProp[Propd].Quantity ++;
            }
            else
            {
                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Prope].NameTX].StrShow + " + 1");
                UiManager._Instance.playerdata.AcctonProp[Prope].Quantity ++;
            }
        }
    }

    public void NiuD()
    {
        // The cost is taken and Coj runs only when Pniu is above 0 and the Bo balance covers it. A
        // short balance shows message 7 and takes nothing.
        if (Pniu > 0)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Bo >= Pniu)
            {
                
                UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo - Pniu;
                UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
                Coj();

            }
            else
            {
                Tools.HinPanel(DataManager._Instance.language[7].StrShow);
            }
        }
        else
        {
            Debug.Log("ywt");
        }
    }

    void MakeOdID()
    {
        // Joins the TalkingData device id, the current UTC time and a random suffix from 0 to 98
        // with underscores. ADan reports the result as the charge's order id.
        string odID = TalkingDataGA.GetDeviceId()+"_" ;
        if (odID == null)
        {
            odID = "Airen+";
        }
        odID = odID + DateTime.UtcNow;
        odID = odID + "_" + UnityEngine.Random.Range(0,99);
        UiManager._Instance.OdID = odID;
        Debug.Log(odID);
    }

    public void ADan()
    {
        // Outside the Windows editor, records a charge request and plays a reward ad through the
        // canvas's Example component. In the editor, it grants the ten draws directly.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {   
            UiManager._Instance.dreamType = 10;
            MakeOdID();
            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "NiuD", 1,
                "NiuD", 1, "NiuD");
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
            UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
            
        }
        else
            Adcj();
    }

    public void Adcj() {
        // Schedules ten Coj draws 0.3 seconds apart, from 0.2 to 2.9 seconds, with no Bo charged.
        // Invoke finds Coj by name.
        Invoke("Coj",0.2f);
        Invoke("Coj", 0.5f);
        Invoke("Coj", 0.8f);
        Invoke("Coj", 1.1f);
        Invoke("Coj", 1.4f);
        Invoke("Coj", 1.7f);
        Invoke("Coj", 2.0f);
        Invoke("Coj", 2.3f);
        Invoke("Coj", 2.6f);
        Invoke("Coj", 2.9f);
    }

    int Sui(int p,int ty)
    {
        int st = 0;
        int sh = 0;
        if (ty == 0)
        {
            st = 0;
        }
        else if (ty == 4)
        {
            st = 10;
        }
        else if (ty == 8)
        {
            st = 20;
        }
        else
        {
            st = 30;
        }
        sh = st + 9;
        int q = UnityEngine.Random.Range(st,sh);
        if (q == p)
        {
            if (p == st)
            {
                q = p + 1;
            }
            else if (p == sh - 1)
            {
                q = p - 1;
            }
            else
            {
                q = p + 1;
            }
        } 
        return q;
    }

}
