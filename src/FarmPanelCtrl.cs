/*
 * Shows one crafting recipe from the makegroup table and crafts it on request. The caller sets the
 * recipe index str and the slot count Num (1 to 4), then calls Refresh. Refresh fills up to four
 * ingredient slots and lays them out. It then calls PropNum, which colours each required amount
 * and records in AT to DT whether the player holds enough. Make trusts those flags instead of
 * rechecking stock, checks energy and the output cap, subtracts the inputs and calls AddProp,
 * which spends energy, adds the output (with a possible talent bonus) and runs PropNum again. Back
 * clears all of this state before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FarmPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Sibling component found by Init; every UI write in this class goes through its
    /// FarmPanelview, so Init must run before Refresh, Make or AddProp.
    /// </summary>
    public FarmPanelManager FarmPanelmanager;

    /// <summary>
    /// Index of the current recipe in DataManager makegroup; every lookup in this class reads
    /// makegroup[str], so it must be set before Refresh is called.
    /// </summary>
    public int str;
    /// <summary>
    /// Number of ingredient slots the recipe uses, 1 to 4. It selects the branch in both Refresh
    /// and Make; any other value leaves every slot untouched in Refresh and makes Make do nothing
    /// after its first two checks.
    /// </summary>
    public int  Num;

    /// <summary>
    /// Set by PropNum: true when the player owns at least the required count of slot A's item, and
    /// likewise BT, CT and DT for slots B to D. PropNum skips a slot whose required count is 0, so
    /// that flag keeps its previous value; Back resets all four to false.
    /// </summary>
    public bool AT;
    public bool BT;
    public bool CT;
    public bool DT;


    /// <summary>
    /// 初始化 存取
    /// </summary>
    public void Init()
    {
        // GetComponent looks on this same GameObject and yields null if no FarmPanelManager is
        // attached there.
        FarmPanelmanager = gameObject.GetComponent<FarmPanelManager>();
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void Back()
    {
        // Clears the recipe, slot count and stock flags so that the next opening starts from a
        // blank state, then asks the make panel to refresh before this panel hides.
        str = 0;Num = 0;AT = false;    BT = false;    CT = false;    DT = false;
        UiManager._Instance.MakePanelManager.MakePanelctrl.RefreshB();
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        // Each branch fills slots A up to the Num-th slot with icon, localized name and required
        // count, then places the active slots evenly around x = 0 at y = 19 and hides the rest.
        // One slot sits at 0; two sit at ±80; three at −150, 0 and 150; four at −210, −70, 70 and
        // 210, which are 140 apart.
        if (Num == 1)
        {
            // Lookup chain: makegroup[str].InAP is a prop index; prop[...].IconId gives the
            // sprite, and prop[...].NameTX indexes the language table for the shown name.
            FarmPanelmanager.FarmPanelview.Aicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].IconId);
            FarmPanelmanager.FarmPanelview.Aname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Anum.text = DataManager._Instance.makegroup[str].InAPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiA.transform.localPosition = new Vector3(0, 19, 0);
            FarmPanelmanager.FarmPanelview.CaiA.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiB.SetActive(false);
            FarmPanelmanager.FarmPanelview.CaiC.SetActive(false);
            FarmPanelmanager.FarmPanelview.CaiD.SetActive(false);
        }
        else if (Num == 2)
        {
            FarmPanelmanager.FarmPanelview.Aicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].IconId);
            FarmPanelmanager.FarmPanelview.Aname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Anum.text = DataManager._Instance.makegroup[str].InAPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiA.transform.localPosition = new Vector3(-80, 19, 0);
            FarmPanelmanager.FarmPanelview.Bicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InBP].IconId);
            FarmPanelmanager.FarmPanelview.Bname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InBP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Bnum.text = DataManager._Instance.makegroup[str].InBPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiB.transform.localPosition = new Vector3(80, 19, 0);
            FarmPanelmanager.FarmPanelview.CaiA.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiB.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiC.SetActive(false);
            FarmPanelmanager.FarmPanelview.CaiD.SetActive(false);
        }
        else if (Num == 3)
        {
            FarmPanelmanager.FarmPanelview.Aicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].IconId);
            FarmPanelmanager.FarmPanelview.Aname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Anum.text = DataManager._Instance.makegroup[str].InAPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiA.transform.localPosition = new Vector3(-150, 19, 0);
            FarmPanelmanager.FarmPanelview.Bicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InBP].IconId);
            FarmPanelmanager.FarmPanelview.Bname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InBP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Bnum.text = DataManager._Instance.makegroup[str].InBPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiB.transform.localPosition = new Vector3(0, 19, 0);
            FarmPanelmanager.FarmPanelview.Cicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InCP].IconId);
            FarmPanelmanager.FarmPanelview.Cname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InCP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Cnum.text = DataManager._Instance.makegroup[str].InCPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiC.transform.localPosition = new Vector3(150, 19, 0);
            FarmPanelmanager.FarmPanelview.CaiA.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiB.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiC.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiD.SetActive(false);
        }
        else if(Num == 4)
        {
            FarmPanelmanager.FarmPanelview.Aicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].IconId);
            FarmPanelmanager.FarmPanelview.Aname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InAP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Anum.text = DataManager._Instance.makegroup[str].InAPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiA.transform.localPosition = new Vector3(-210, 19, 0);
            FarmPanelmanager.FarmPanelview.Bicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InBP].IconId);
            FarmPanelmanager.FarmPanelview.Bname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InBP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Bnum.text = DataManager._Instance.makegroup[str].InBPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiB.transform.localPosition = new Vector3(-70, 19, 0);
            FarmPanelmanager.FarmPanelview.Cicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InCP].IconId);
            FarmPanelmanager.FarmPanelview.Cname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InCP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Cnum.text = DataManager._Instance.makegroup[str].InCPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiC.transform.localPosition = new Vector3(70, 19, 0);
            FarmPanelmanager.FarmPanelview.Dicon.sprite = Tools.ToIcon(DataManager._Instance.prop[DataManager._Instance.makegroup[str].InDP].IconId);
            FarmPanelmanager.FarmPanelview.Dname.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].InDP].NameTX].StrShow;
            FarmPanelmanager.FarmPanelview.Dnum.text = DataManager._Instance.makegroup[str].InDPN.ToString();
            FarmPanelmanager.FarmPanelview.CaiD.transform.localPosition = new Vector3(210, 19, 0);
            FarmPanelmanager.FarmPanelview.CaiA.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiB.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiC.SetActive(true);
            FarmPanelmanager.FarmPanelview.CaiD.SetActive(true);
        }

        // Colours the required amounts and sets AT to DT for the current str; Make depends on this
        // having run.
        PropNum();
        FarmPanelmanager.FarmPanelview.Ep.text = DataManager._Instance.makegroup[str].CostEp.ToString();
        // The cost turns red when PlayerPower in the first save record is below CostEp, for
        // example power 4 against cost 5. Equal power shows white.
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[str].CostEp)
        {
            FarmPanelmanager.FarmPanelview.Ep.color = Color.red;
        }
        else
        {
            FarmPanelmanager.FarmPanelview.Ep.color = Color.white;
        }
        // Output item: its icon, its localized name as the title, and how many of it the player
        // already owns.
        FarmPanelmanager.FarmPanelview.Artifact.sprite =Tools.ToIcon( DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].IconId);
        FarmPanelmanager.FarmPanelview.Title.text = DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].NameTX].StrShow;
        FarmPanelmanager.FarmPanelview.Num.text = UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity.ToString();
    }
    /// <summary>
    /// 道具数量颜色刷新
    /// </summary>
    void PropNum()
    {
        // Slots whose required count is 0 or less are skipped, leaving their colour and flag as
        // they were. Otherwise owning less than required gives red and false (for example 2 owned,
        // 3 needed), and owning the same or more gives white and true.
        if (DataManager._Instance.makegroup[str].InAPN > 0)
        {
            if (UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InAP].Quantity < DataManager._Instance.makegroup[str].InAPN)
            {
                FarmPanelmanager.FarmPanelview.Anum.color = Color.red;
                AT = false;
            }
            else
            {
                FarmPanelmanager.FarmPanelview.Anum.color = Color.white;
                AT = true;
            }
        }
        if (DataManager._Instance.makegroup[str].InBPN > 0)
        {
            if (UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InBP].Quantity < DataManager._Instance.makegroup[str].InBPN)
            {
                FarmPanelmanager.FarmPanelview.Bnum.color = Color.red;
                BT = false;
            }
            else
            {
                FarmPanelmanager.FarmPanelview.Bnum.color = Color.white;
                BT = true;
            }
        }
        if (DataManager._Instance.makegroup[str].InCPN > 0)
        {
            if (UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InCP].Quantity < DataManager._Instance.makegroup[str].InCPN)
            {
                FarmPanelmanager.FarmPanelview.Cnum.color = Color.red;
                CT = false;
            }
            else
            {
                FarmPanelmanager.FarmPanelview.Cnum.color = Color.white;
                CT = true;
            }
        }
        if (DataManager._Instance.makegroup[str].InDPN > 0)
        {
            if (UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InDP].Quantity < DataManager._Instance.makegroup[str].InDPN)
            {
                FarmPanelmanager.FarmPanelview.Dnum.color = Color.red;
                DT = false;
            }
            else
            {
                FarmPanelmanager.FarmPanelview.Dnum.color = Color.white;
                DT = true;
            }
        }
    }
    /// <summary>
    /// 制作
    /// </summary>
    public void Make()
    {
        //体力判断
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[str].CostEp)
        {
            // Power below the recipe's CostEp stops crafting here, before any item is taken.
            Tools.HinPanel(DataManager._Instance.language[3].StrShow);
            return;
        }
        //物品上限判断
        if(UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity >= UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
        {
            // Refuses when the owned output count has already reached the save's GridNumber; this
            // is checked before any input is spent.
            Tools.HinPanel(DataManager._Instance.language[47].StrShow);
            return;
        }

        // The flags come from the last PropNum call and are not recomputed here. Every flag for
        // the used slots is checked before any quantity is subtracted, so a refusal leaves the
        // inventory as it was.
        if(Num == 1)
        {
            if(!AT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            // Takes the required count of each input from the player's stock; AddProp then grants
            // the output and spends energy.
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InAP].Quantity -= DataManager._Instance.makegroup[str].InAPN;
            AddProp();
        }
        else if(Num == 2)
        {
            if (!AT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            if (!BT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InAP].Quantity -= DataManager._Instance.makegroup[str].InAPN;
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InBP].Quantity -= DataManager._Instance.makegroup[str].InBPN;
            AddProp();
        }
        else if (Num == 3)
        {
            if (!AT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            if (!BT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            if (!CT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InAP].Quantity -= DataManager._Instance.makegroup[str].InAPN;
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InBP].Quantity -= DataManager._Instance.makegroup[str].InBPN;
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InCP].Quantity -= DataManager._Instance.makegroup[str].InCPN;
            AddProp();
        }
        else if (Num == 4)
        {
            if (!AT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            if (!BT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            if (!CT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            if (!DT)
            {
                Tools.HinPanel(DataManager._Instance.language[8].StrShow);
                return;
            }
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InAP].Quantity -= DataManager._Instance.makegroup[str].InAPN;
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InBP].Quantity -= DataManager._Instance.makegroup[str].InBPN;
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InCP].Quantity -= DataManager._Instance.makegroup[str].InCPN;
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].InDP].Quantity -= DataManager._Instance.makegroup[str].InDPN;
            AddProp();
        }
    }
    /// <summary>
    /// Runs only after the inputs have been paid. It spends energy, adds the output item (with a
    /// possible talent bonus), then recolours inputs and the energy cost and updates the
    /// owned-output count.
    /// </summary>
    void AddProp()
    {
        //体力扣除
        UiManager._Instance.MainPanelManager.MainPanelctrl.AbbEpN(DataManager._Instance.makegroup[str].CostEp);   
        // The talent bonus applies only when the output's prop Type is below 12 and the Talentdata
        // entry at index Type has Lv above 1. The same Type value serves as the talent index.
        if(DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].Type < 12 && UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].Type].Lv > 1)
        {
            //资源天赋加成           
            int l = UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].Type].Lv - 1;            
            // Reseeds Unity's global random generator from the current clock ticks, cast to int,
            // before every roll.
            Random.InitState(((int)System.DateTime.Now.Ticks));
            // The roll j in 0 to 99 is compared with study[l].Ep as a percent chance. For example,
            // talent Lv 3 uses study[2], and with Ep 30 the rolls 0 to 29 succeed.
            int j = Random.Range(0, 100);
            if (j < DataManager._Instance.study[l].Ep)
            {
                // Random.Range with ints excludes its maximum, so the +1 makes MaxExp reachable. j
                // becomes the bonus amount, and l is reused to hold the new total.
                j = Random.Range(DataManager._Instance.study[l].MinExp, DataManager._Instance.study[l].MaxExp + 1);
                l = j + UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity;
                // Below the cap the whole bonus is stored. Otherwise the count is set to
                // GridNumber and the shown gain is GridNumber minus the old count: old 8, bonus 5
                // and cap 10 give l = 13, store 10 and show + 2.
                if (l < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                {
                    UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity = l;
                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].NameTX].StrShow + " + " + j);
                }
                else
                {
                    UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].NameTX].StrShow + " + " + (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber - (l - j)));
                }
            }
            else
            {
                // A failed roll gives the plain gain of one.
                UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity += 1;
                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].NameTX].StrShow + " + " + 1);
            }
        }
        else
        {            
            // Without the talent bonus the gain is one; Make has already required the count to be
            // below GridNumber before reaching here.
            UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity += 1;
            Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[DataManager._Instance.makegroup[str].OutP].NameTX].StrShow + " + " + 1);
        }
        // Re-evaluates the flags against the reduced input stock, so a repeated Make sees the
        // current amounts.
        PropNum();
        // Recolours the energy cost against the power held after AbbEpN was called with the cost.
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[str].CostEp)
        {
            FarmPanelmanager.FarmPanelview.Ep.color = Color.red;
        }
        else
        {
            FarmPanelmanager.FarmPanelview.Ep.color = Color.white;
        }
        // Shows the new owned count of the output item.
        FarmPanelmanager.FarmPanelview.Num.text = UiManager._Instance.playerdata.AcctonProp[DataManager._Instance.makegroup[str].OutP].Quantity.ToString();
    }
}
