/*
 * Drives an upgrade panel: it lists the player's owned weapons and suits whose State is 2, shows
 * the improve table row for a chosen item's current and next level, and performs upgrade attempts.
 * EquipRefresh fills the item list. PresentRefresh renders the chosen item, saving its category,
 * id, level and icon in fields and setting the AT to DT material flags. Intensify then reads those
 * fields and flags, charges gold, power and materials, rolls against the row's Rate and raises or
 * lowers the owned item's level. RefreshGo follows each completed attempt, re-rendering through
 * PresentRefresh while the new level's row has a positive Rate and switching to the final view
 * built by StrongShow otherwise. Init must run first, since the display and clear methods reach
 * the UI through the manager it fetches.
 */
using UnityEngine;

/// <summary>
/// The methods share state only through the fields below. PresentRefresh and StrongShow write the
/// selection, Intensify changes Eqlv after a roll, and RefreshGo reads all four selection fields to
/// choose the next view. All game data comes from the UiManager and DataManager singletons.
/// </summary>
public class IntensifyPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Filled by Init from the same GameObject. Every display and clear method dereferences its
    /// IntensifyPanelview, so calling any of them before Init throws a NullReferenceException.
    /// </summary>
    public IntensifyPanelManager IntensifyPanelmanager;//强化面板管理器
    /// <summary>
    /// Together with type and Eqlv, this forms the key (Type, EqId, Lv) that Intensify, RefreshGo
    /// and StrongShow match against DataManager improve rows. Only PresentRefresh and StrongShow
    /// write it.
    /// </summary>
    private int id;//选中的强化对象的ID
    /// <summary>
    /// Category code passed in as str: 1 selects the AcctonWeapon list and 2 AcctonSuit, and
    /// Intensify sends any other non-zero value to AcctonBack. It keeps the int default 0 until a
    /// selection is made, and Intensify refuses to run while it is 0.
    /// </summary>
    private int type;//选中的对象分类
    /// <summary>
    /// Intensify overwrites this with the owned record's new level after a successful or failed
    /// roll, so RefreshGo then finds the improve row for that level. For example, a level 3 item
    /// that succeeds leaves Eqlv at 4.
    /// </summary>
    private int Eqlv;//选中的强化对象等级
    /// <summary>
    /// Held only so that RefreshGo can hand the same icon back to PresentRefresh or StrongShow,
    /// which put it on the Equip image.
    /// </summary>
    private int EqIcon;//选中对象的Icon
    /// <summary>
    /// Written by PresentRefresh from Tools.PlayerPackMackNumber for the row's first material.
    /// Intensify reads it whenever the row's InNum is 1 to 4. It keeps its value between selections
    /// until PresentRefresh renders a matching A material again.
    /// </summary>
    public bool AT;//材料1是否满足强化条件
    /// <summary>
    /// Second material flag. It is written only when the row's InNum is 2, 3 or 4, and Intensify
    /// checks it for the same three counts.
    /// </summary>
    public bool BT;//材料2是否满足强化条件
    /// <summary>
    /// Third material flag. It is written for InNum 3 or 4 and checked by Intensify in those two
    /// branches.
    /// </summary>
    public bool CT;//材料3是否满足强化条件
    /// <summary>
    /// Fourth material flag. It is written and checked only for rows whose InNum is 4.
    /// </summary>
    public bool DT;//材料4是否满足强化条件
    /// <summary>
    /// Caches the IntensifyPanelManager that sits on this panel's own GameObject. If none is
    /// attached, GetComponent gives null and every later UI call fails.
    /// </summary>
    public void Init()
    {
        IntensifyPanelmanager = gameObject.GetComponent<IntensifyPanelManager>();
    }
    /// <summary>
    /// Only deactivates the panel GameObject. The list, material cells and stars it built stay in
    /// place until the next refresh or clear call.
    /// </summary>
    public void Back()//返回键
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Switches the panel to item selection by showing OptionalEquip and hiding the Strong and
    /// lvMax parts, then rebuilds the item list from scratch.
    /// </summary>
    public void EquipRefresh()//装备栏刷新
    {
        IntensifyPanelmanager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(true);
        IntensifyPanelmanager.IntensifyPanelview.Strong.gameObject.SetActive(false);
        IntensifyPanelmanager.IntensifyPanelview.lvMax.gameObject.SetActive(false);
        // Runs before the rebuild so that entries from an earlier call are removed rather than
        // left beside the new ones.
        Clear();
        //父类以内的强化物品类别只能强化子类，
        Wep();//武器
        Sui();//驱动
    }
    /// <summary>
    /// For every owned weapon whose State is 2, scans the DataManager weapon catalog for the entry
    /// with the same Id and creates one list entry from it. Owned records with another State, or
    /// with no catalog match, get no entry. The work is the owned count times the catalog size,
    /// since each owned record restarts the catalog scan.
    /// </summary>
    private void Wep()//武器的创建
    {
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
        {
            // Records with any State other than 2 are skipped without a catalog lookup.
            if (UiManager._Instance.playerdata.AcctonWeapon[i].State == 2)
            {
                for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                {
                    if (DataManager._Instance.weapon[j].Id == UiManager._Instance.playerdata.AcctonWeapon[i].Id)
                    {
                        // Clones the IntensifyItem prefab as a child of Content. The prefab needs
                        // children named Text and Icon and an IntensifyItem component, because the
                        // next lines look these up and would throw on a null result.
                        GameObject wep = Instantiate(IntensifyPanelmanager.IntensifyPanelview.IntensifyItem, IntensifyPanelmanager.IntensifyPanelview.Content.transform);
                        // The display name and icon are taken from the catalog entry, through
                        // Tools.StrHin on its NameTX and Tools.PlayerAccoutIcon on its IconId.
                        wep.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.weapon[j].NameTX);
                        wep.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.weapon[j].IconId);
                        // str, Id, lv and Icon mirror the four parameters of PresentRefresh. str 1
                        // is the code whose PresentRefresh branch searches AcctonWeapon.
                        wep.GetComponent<IntensifyItem>().str = 1;
                        wep.GetComponent<IntensifyItem>().Id = DataManager._Instance.weapon[j].Id;
                        // lv is copied from the owned record rather than the catalog, so the entry
                        // carries the player's level at the time the list was built.
                        wep.GetComponent<IntensifyItem>().lv = UiManager._Instance.playerdata.AcctonWeapon[i].Lv;
                        wep.GetComponent<IntensifyItem>().Icon = DataManager._Instance.weapon[j].IconId;
                        // Stops at the first catalog match, so each owned record yields at most
                        // one entry even if catalog Ids repeat.
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same procedure as Wep, applied to the owned AcctonSuit list and the DataManager suit
    /// catalog. It produces entries tagged with category 2.
    /// </summary>
    private void Sui()//驱动的创建
    {
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++)
        {
            // As in Wep, only owned suits with State 2 are considered.
            if (UiManager._Instance.playerdata.AcctonSuit[i].State == 2)
            {
                for (int j = 0; j < DataManager._Instance.suit.Count; j++)
                {
                    // Matching is by Id alone, and the inner loop ends at the first catalog hit.
                    if (DataManager._Instance.suit[j].Id == UiManager._Instance.playerdata.AcctonSuit[i].Id)
                    {
                        GameObject wep = Instantiate(IntensifyPanelmanager.IntensifyPanelview.IntensifyItem, IntensifyPanelmanager.IntensifyPanelview.Content.transform);
                        wep.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.suit[j].NameTX);
                        wep.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.suit[j].IconId);
                        // Category 2 routes a later PresentRefresh call with these values into its
                        // AcctonSuit branch.
                        wep.GetComponent<IntensifyItem>().str = 2;
                        wep.GetComponent<IntensifyItem>().Id = DataManager._Instance.suit[j].Id;
                        // The level again comes from the owned suit record, not from the catalog
                        // entry.
                        wep.GetComponent<IntensifyItem>().lv = UiManager._Instance.playerdata.AcctonSuit[i].Lv;
                        wep.GetComponent<IntensifyItem>().Icon = DataManager._Instance.suit[j].IconId;
                        break;
                    }
                }
            }
        }
    }
    private void Bac()//影装的创建
    {
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonBack[i].State == 2)
            {
                for (int j = 0; j < DataManager._Instance.back.Count; j++)
                {
                    if (DataManager._Instance.back[j].Id == UiManager._Instance.playerdata.AcctonBack[i].Id)
                    {
                        GameObject wep = Instantiate(IntensifyPanelmanager.IntensifyPanelview.IntensifyItem, IntensifyPanelmanager.IntensifyPanelview.Content.transform);
                        wep.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.back[j].NameTX);
                        wep.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.back[j].IconId);
                        wep.GetComponent<IntensifyItem>().str = 3;
                        wep.GetComponent<IntensifyItem>().Id = DataManager._Instance.back[j].Id;
                        wep.GetComponent<IntensifyItem>().lv = UiManager._Instance.playerdata.AcctonBack[i].Lv;
                        wep.GetComponent<IntensifyItem>().Icon = DataManager._Instance.back[j].IconId;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Destroys every entry under Content. Unity defers Destroy to the end of the frame, so
    /// childCount stays the same during the loop and the index reaches every child. The objects
    /// themselves only disappear after this frame.
    /// </summary>
    public void Clear()//装备栏清理
    {
        for (int i = 0; i < IntensifyPanelmanager.IntensifyPanelview.Content.transform.childCount; i++)
        {
            Destroy(IntensifyPanelmanager.IntensifyPanelview.Content.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Renders one selected item. It saves the selection into the fields and shows its icon. It
    /// then finds the owned record with this Id in the list chosen by str and, for that record's
    /// current level, fills the current stars, power cost, success rate, attribute, material cells
    /// and gold label. After that it fills the next level's stars and attribute. The AT to DT flags
    /// are set here, and Intensify relies on them. A str outside 1 to 3 leaves the panel cleared
    /// apart from the Equip icon.
    /// </summary>
    public void PresentRefresh(int str, int Id, int LV, int Icon)//台阶显示刷新，用于改变选中后可施加的强化等级及所需道具
    {
        // Clearing first empties the texts, material cells and both star rows. Values from a
        // previous selection therefore cannot remain when the new item has no matching row or uses
        // fewer materials.
        PresentClear();//基础性清理
        // The four fields are stored before any lookup, so Intensify and RefreshGo act on this
        // selection even if no improve row is found below.
        id = Id;//获取强化对象ID
        type = str;//获取强化对象分类
        Eqlv = LV;//获取强化对象等级
        EqIcon = Icon;//获取强化对象Icon
        // The icon is set before the category branch, so it shows even when nothing else can be
        // rendered.
        IntensifyPanelmanager.IntensifyPanelview.Equip.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(Icon);
        Debug.Log(Eqlv);
        // Weapon branch. The suit and back branches repeat the same steps against their own owned
        // lists.
        if (str == 1)//处理选中对象为武器的情况
        {
            // Searches the owned weapons for the record with the requested Id. Its Lv, not the LV
            // argument, drives the two row lookups that follow.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == Id)
                {
                    // Finds the improve row whose EqId, Type and Lv equal this record's Id, the
                    // saved category and the record's current level. When Wep supplied the lv from
                    // the same record, the saved Eqlv and this Lv agree.
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)
                    {
                        if (DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonWeapon[i].Id
                            && DataManager._Instance.improve[j].Type == type
                            && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonWeapon[i].Lv)
                        {
                            Debug.Log(UiManager._Instance.playerdata.AcctonWeapon[i].Lv);
                            // The row's Lv feeds OStarShow, which appends three stars to
                            // OStarContent. For Lv 6 these get sprites 13, 13 and 12.
                            OStarShow(DataManager._Instance.improve[j].Lv);//当前星星显示
                            // The text is StrHin entry 555 followed directly by the row's Ep
                            // number, with no separator added here.
                            IntensifyPanelmanager.IntensifyPanelview.Ep.text = Tools.StrHin(555) + DataManager._Instance.improve[j].Ep.ToString();//需要体力显示
                            // Intensify compares Rate with a roll from 1 to 100, so the percent
                            // shown matches that scale. A row with Rate 40 shows StrHin entry 775
                            // followed by 40%.
                            IntensifyPanelmanager.IntensifyPanelview.RateTips.text = Tools.StrHin(775) + DataManager._Instance.improve[j].Rate + "%";//成功概率显示
                            // The attribute name comes from passing AbiTypeName's result for AtId
                            // to StrHin, followed by a colon and AtNum. An AtNum of 12 therefore
                            // shows name:12.
                            IntensifyPanelmanager.IntensifyPanelview.NumberVealue.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[j].AtId)) + ":" + DataManager._Instance.improve[j].AtNum.ToString();//当前属性增加
                            // InNum tells how many of the four material slots the row uses, always
                            // counted from A. The branches render up to that many cells and write
                            // that many flags.
                            if (DataManager._Instance.improve[j].InNum == 4)//材料数量
                            {
                                // Looks up the prop catalog entry for the first material id, InAP.
                                // If no entry matches, no cell is built and AT keeps its previous
                                // value.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        // Each material gets a Grid cell under PropContent with a
                                        // ShowItem inside it. ShowItem needs an Image on its root
                                        // and a child named Text, because the next lines read
                                        // both.
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        // The label is the prop name, the text x and the required
                                        // count, so a need of 5 shows name x 5.
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        // Tools.PlayerPackMackNumber receives the material id and
                                        // required count. Its bool result becomes AT, which
                                        // Intensify later uses to allow or refuse the attempt.
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        // Only the first prop catalog entry with this id is
                                        // rendered.
                                        break;
                                    }
                                }
                                // The second slot uses InBP and InBPN, with the same lookup, cell
                                // and flag steps, and writes BT.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                                // The third slot uses InCP and InCPN and writes CT.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InCP)//C材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InCPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InCP, DataManager._Instance.improve[j].InCPN))
                                        {
                                            CT = true;
                                        }
                                        else
                                        {
                                           CT = false;
                                        }
                                        break;
                                    }
                                }
                                // The D slot, with InDP and InDPN, is rendered only when InNum is
                                // 4, so DT is written only for such rows.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InDP)//D材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InDPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        // With InNum 4, all of AT, BT, CT and DT are refreshed on
                                        // this selection, and Intensify then requires all four to
                                        // be true.
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InDP, DataManager._Instance.improve[j].InDPN))
                                        {
                                            DT = true;
                                        }
                                        else
                                        {
                                           DT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 3)//材料数量
                            {
                                // Three-material rows render slots A, B and C. DT is left as it
                                // was, and Intensify does not read it for these rows.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                // B slot of the three-material case. It writes BT from InBP and
                                // InBPN.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                                // C slot. CT is the last flag written for InNum 3.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InCP)//C材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InCPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InCP, DataManager._Instance.improve[j].InCPN))
                                        {
                                            CT = true;
                                        }
                                        else
                                        {
                                            CT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 2)//材料数量
                            {
                                // Two-material rows render A and B and write only AT and BT.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                // B slot of the two-material case, with the same lookup and flag
                                // rule as the four-material one.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 1)//材料数量
                            {
                                // Single-material rows render A only and write only AT.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            // Reached for every InNum, including values outside 1 to 4 for which
                            // no material cells are built. The button label is the row's Gold
                            // number followed by StrHin entry 106.
                            IntensifyPanelmanager.IntensifyPanelview.IntensifyBtn.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = DataManager._Instance.improve[j].Gold.ToString() + Tools.StrHin(106);//金钱显示
                            // Stops at the first matching row, so the displayed costs and flags
                            // come from that row alone.
                            break;
                        }
                    }
                    //还要显示+1的
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)//+1数据显示
                    {
                        // Second pass for the row one level higher, matched on the same EqId and
                        // Type. For an owned level of 4 it looks for Lv 5. When no such row
                        // exists, PStarContent and Vealue stay empty from PresentClear.
                        if (DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonWeapon[i].Id
                            && DataManager._Instance.improve[j].Type == type
                            && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonWeapon[i].Lv + 1)
                        {
                            // Next-level stars go to PStarContent through PStarShow, which has no
                            // special case for level 1.
                            PStarShow(DataManager._Instance.improve[j].Lv);//下一级星星显示
                            // Same name:value format as NumberVealue, but built from the next
                            // level's AtId and AtNum.
                            IntensifyPanelmanager.IntensifyPanelview.Vealue.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[j].AtId)) + ":" + DataManager._Instance.improve[j].AtNum.ToString();//下一级属性增加
                            break;
                        }
                    }
                }
            }
            return;
        }
        else if (str == 2)//处理选中对象为驱动的情况
        {
            // Suit branch. It follows the weapon branch step for step, using AcctonSuit records
            // and their Lv for both the current and next-level row lookups.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++)
            {

                // Matches the owned suit by the Id argument. The category filter on the improve
                // rows comes from the saved type, which is 2 here.
                if (UiManager._Instance.playerdata.AcctonSuit[i].Id == Id)
                {
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)
                    {
                        // Current-level improve row for this suit. The costs, rate, attribute and
                        // materials below come from this row only.
                        if (DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonSuit[i].Id
                            && DataManager._Instance.improve[j].Type == type
                            && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonSuit[i].Lv)
                        {
                            // Stars for the suit's current level go into OStarContent.
                            OStarShow(DataManager._Instance.improve[j].Lv);//当前星星显示
                            IntensifyPanelmanager.IntensifyPanelview.Ep.text = Tools.StrHin(555) + DataManager._Instance.improve[j].Ep.ToString();//需要体力显示
                            // Same whole-number percent as the weapon branch, on the 1 to 100
                            // scale of Intensify's roll.
                            IntensifyPanelmanager.IntensifyPanelview.RateTips.text = Tools.StrHin(775) + DataManager._Instance.improve[j].Rate + "%";//成功概率显示
                            IntensifyPanelmanager.IntensifyPanelview.NumberVealue.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[j].AtId)) + ":" + DataManager._Instance.improve[j].AtNum.ToString();//当前属性增加
                            // Material slots follow the same InNum rule, counted from A.
                            if (DataManager._Instance.improve[j].InNum == 4)//材料数量
                            {
                                // A slot for a four-material suit row. AT comes from InAP and
                                // InAPN.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                // B slot for a four-material suit row. BT comes from InBP and
                                // InBPN.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                                // C slot for a four-material suit row. CT comes from InCP and
                                // InCPN.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InCP)//C材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InCPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InCP, DataManager._Instance.improve[j].InCPN))
                                        {
                                            CT = true;
                                        }
                                        else
                                        {
                                            CT = false;
                                        }
                                        break;
                                    }
                                }
                                // D slot, written for suits only when InNum is 4.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InDP)//D材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InDPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InDP, DataManager._Instance.improve[j].InDPN))
                                        {
                                            DT = true;
                                        }
                                        else
                                        {
                                            DT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 3)//材料数量
                            {
                                // Three-material suit row: A, B and C are rendered, and DT is
                                // untouched.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InCP)//C材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InCPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InCP, DataManager._Instance.improve[j].InCPN))
                                        {
                                            CT = true;
                                        }
                                        else
                                        {
                                            CT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 2)//材料数量
                            {
                                // Two-material suit row: only A and B are rendered and flagged.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 1)//材料数量
                            {
                                // Single-material suit row: only A is rendered, and only AT is
                                // written.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            // Gold label for the suit's current row. It is written whatever InNum
                            // is.
                            IntensifyPanelmanager.IntensifyPanelview.IntensifyBtn.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = DataManager._Instance.improve[j].Gold.ToString() + Tools.StrHin(106);//金钱显示
                            break;
                        }
                    }
                    //还要显示+1的
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)//+1数据显示
                    {
                        // Next-level lookup for the suit, at Lv plus 1. A suit on its last row
                        // leaves the next-level stars and attribute blank.
                        if (DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonSuit[i].Id
                            && DataManager._Instance.improve[j].Type == type
                            && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonSuit[i].Lv + 1)
                        {
                            // PStarShow receives the next level, which here is the owned suit
                            // level plus one.
                            PStarShow(DataManager._Instance.improve[j].Lv);//下一级星星显示
                            IntensifyPanelmanager.IntensifyPanelview.Vealue.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[j].AtId)) + ":" + DataManager._Instance.improve[j].AtNum.ToString();//下一级属性增加
                            break;
                        }
                    }
                }
            }
            return;
        }
        else if (str == 3)//处理选中对象为影装的情况
        {
            // Back branch, reached for str 3. It searches AcctonBack and otherwise matches the
            // weapon and suit branches step for step.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++)
            {
                // Finds the owned back record with the requested Id. Its Lv drives both row
                // lookups.
                if (UiManager._Instance.playerdata.AcctonBack[i].Id == Id)
                {
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)
                    {
                        // Current-level improve row for this back item, with the saved type of 3
                        // as the category filter.
                        if (DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonBack[i].Id
                            && DataManager._Instance.improve[j].Type == type
                            && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonBack[i].Lv)
                        {
                            // Current-level stars go into OStarContent.
                            OStarShow(DataManager._Instance.improve[j].Lv);//当前星星显示
                            IntensifyPanelmanager.IntensifyPanelview.Ep.text = Tools.StrHin(555) + DataManager._Instance.improve[j].Ep.ToString();//需要体力显示
                            // Rate is shown on the same 1 to 100 scale used by Intensify's roll.
                            IntensifyPanelmanager.IntensifyPanelview.RateTips.text = Tools.StrHin(775) + DataManager._Instance.improve[j].Rate + "%";//成功概率显示
                            IntensifyPanelmanager.IntensifyPanelview.NumberVealue.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[j].AtId)) + ":" + DataManager._Instance.improve[j].AtNum.ToString();//当前属性增加
                            // Material slots for back items follow the same InNum rule as the
                            // other categories.
                            if (DataManager._Instance.improve[j].InNum == 4)//材料数量
                            {
                                // A slot of a four-material back row.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                // B slot of a four-material back row.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                                // C slot of a four-material back row.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InCP)//C材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InCPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InCP, DataManager._Instance.improve[j].InCPN))
                                        {
                                            CT = true;
                                        }
                                        else
                                        {
                                            CT = false;
                                        }
                                        break;
                                    }
                                }
                                // D slot. DT is written for back items only when InNum is 4.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InDP)//D材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InDPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InDP, DataManager._Instance.improve[j].InDPN))
                                        {
                                            DT = true;
                                        }
                                        else
                                        {
                                            DT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 3)//材料数量
                            {
                                // Three-material back row: A, B and C.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InCP)//C材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InCPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InCP, DataManager._Instance.improve[j].InCPN))
                                        {
                                            CT = true;
                                        }
                                        else
                                        {
                                            CT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 2)//材料数量
                            {
                                // Two-material back row: A and B.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InBP)//B材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InBPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InBP, DataManager._Instance.improve[j].InBPN))
                                        {
                                            BT = true;
                                        }
                                        else
                                        {
                                            BT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (DataManager._Instance.improve[j].InNum == 1)//材料数量
                            {
                                // Single-material back row: A only.
                                for (int l = 0; l < DataManager._Instance.prop.Count; l++)
                                {
                                    if (DataManager._Instance.prop[l].Id == DataManager._Instance.improve[j].InAP)//A材料显示
                                    {
                                        //道具名字显示
                                        GameObject name = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Grid, IntensifyPanelmanager.IntensifyPanelview.PropContent.transform);
                                        GameObject nameCol = Instantiate(IntensifyPanelmanager.IntensifyPanelview.ShowItem, name.transform);
                                        nameCol.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.prop[l].NameTX) + " x " + DataManager._Instance.improve[j].InAPN;
                                        //道具图显示
                                        nameCol.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[l].IconId);//侦察强化材料是否填满
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.improve[j].InAP, DataManager._Instance.improve[j].InAPN))
                                        {
                                            AT = true;
                                        }
                                        else
                                        {
                                            AT = false;
                                        }
                                        break;
                                    }
                                }
                            }
                            // Gold label for the back item's current row.
                            IntensifyPanelmanager.IntensifyPanelview.IntensifyBtn.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = DataManager._Instance.improve[j].Gold.ToString() + Tools.StrHin(106);//金钱显示
                            break;
                        }
                    }
                    //还要显示+1的
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)//+1数据显示
                    {
                        // Next-level row for the back item, at Lv plus 1. It stays blank when no
                        // such row exists.
                        if (DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonBack[i].Id
                            && DataManager._Instance.improve[j].Type == type
                            && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonBack[i].Lv + 1)
                        {
                            // Next-level stars for the back item go into PStarContent.
                            PStarShow(DataManager._Instance.improve[j].Lv);//下一级星星显示
                            IntensifyPanelmanager.IntensifyPanelview.Vealue.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[j].AtId)) + ":" + DataManager._Instance.improve[j].AtNum.ToString();//下一级属性增加
                            break;
                        }
                    }
                }
            }
            return;
        }
    }
    /// <summary>
    /// Resets the detail area: both attribute texts, the power and rate texts, all material cells,
    /// and both star rows in OStarContent and PStarContent. StarContent, AddDataText, the gold
    /// label on IntensifyBtn and the AT to DT flags are not touched here.
    /// </summary>
    public void PresentClear()//台阶栏清理--备注：当前等级星星显示和需要体力数量的代码自己没处理好都容易被清理掉
    {
        IntensifyPanelmanager.IntensifyPanelview.NumberVealue.text = "";//增加属性文本
        IntensifyPanelmanager.IntensifyPanelview.Vealue.text = "";
        IntensifyPanelmanager.IntensifyPanelview.Ep.text = "";//体力显示
        IntensifyPanelmanager.IntensifyPanelview.RateTips.text = "";//成功概率显示
        PropClear();//道具材料栏清理
        OStarClear();
        PStarClear();
    }

    /// <summary>
    /// Destroys each Grid cell under PropContent, and the ShowItem inside each cell goes with it as
    /// its child. Because Destroy is deferred to the end of the frame, the loop sees a fixed
    /// childCount.
    /// </summary>
    public void PropClear()//道具清理
    {
        for (int i = 0; i < IntensifyPanelmanager.IntensifyPanelview.PropContent.transform.childCount; i++)
        {
            Destroy(IntensifyPanelmanager.IntensifyPanelview.PropContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Empties StarContent, the row filled by StarShow. StrongShow calls it before drawing so that
    /// stars do not accumulate across calls.
    /// </summary>
    public void StarClear()//星星清理
    {
        for (int i = 0; i < IntensifyPanelmanager.IntensifyPanelview.StarContent.transform.childCount; i++)
        {
            Destroy(IntensifyPanelmanager.IntensifyPanelview.StarContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Empties OStarContent, which OStarShow fills for the current level during PresentRefresh.
    /// </summary>
    public void OStarClear()//第三个面板完整星显示清理
    {
        for (int i = 0; i < IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform.childCount; i++)
        {
            Destroy(IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Empties PStarContent, which PStarShow fills for the next level during PresentRefresh.
    /// </summary>
    public void PStarClear()//第三个面板残缺星显示清理
    {
        for (int i = 0; i < IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform.childCount; i++)
        {
            Destroy(IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// For levels up to 19, appends three star images to StarContent. Levels form tiers of three,
    /// and within a tier the number of stars given the higher sprite equals the level minus the
    /// tier's threshold, capped at three. Level 20 or above adds nothing, so the row stays empty.
    /// StrongShow is the caller in this class.
    /// </summary>
    public void StarShow(int strlv)//第三个面板星星显示
    {
        // Level 1 keeps the Xing prefab's own sprite on all three copies instead of setting one.
        if (strlv == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
            }
        }
        else if (strlv <= 4)
        {
            // Covers every level up to 4, including 0 and negative values. Sprite 12 is used where
            // strlv - i > 1, otherwise 11. Level 3 gives 12, 12, 11, and level 4 gives three of
            // sprite 12.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
                if (strlv - i > 1)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(11);
                }
            }
        }
        else if (strlv > 4 && strlv <= 7)
        {
            // Levels 5 to 7 use threshold 4 with sprites 13 over 12. Level 5 gives 13, 12, 12, and
            // level 7 gives three 13s.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
                if (strlv - i > 4)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
            }
        }
        else if (strlv > 7 && strlv <= 10)
        {
            // Levels 8 to 10 use threshold 7 with sprites 14 over 13. Level 9 gives 14, 14, 13.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
                if (strlv - i > 7)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                }
            }
        }
        else if (strlv > 10 && strlv <= 13)
        {
            // Levels 11 to 13 use threshold 10 with sprites 15 over 14. Level 11 gives 15, 14, 14.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
                if (strlv - i > 10)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                }
            }
        }
        else if (strlv > 13 && strlv <= 16)
        {
            // Levels 14 to 16 use threshold 13 with sprites 16 over 15. Level 16 gives three 16s.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
                if (strlv - i > 13)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                }
            }
        }
        else if (strlv > 16 && strlv <= 19)
        {
            // Levels 17 to 19 use threshold 16 with sprites 17 over 16. This is the last tier, so
            // any higher level falls through every test.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.StarContent.transform);
                if (strlv - i > 16)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(17);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                }
            }
        }

    }
    /// <summary>
    /// Same tier rules and sprites as StarShow, but appends to OStarContent. PresentRefresh calls
    /// it with the current row's Lv right after PresentClear has emptied that row.
    /// </summary>
    public void OStarShow(int strlv)//第二个面板完整星星显示
    {
        // Level 1 again leaves the prefab sprite on all three copies.
        if (strlv == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
            }
        }
        else if (strlv <= 4)
        {
            // Levels up to 4. For Lv 2, i=0 gives 2 > 1 and so sprite 12, while i=1 and i=2 fail
            // the test and get 11.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
                if (strlv - i > 1)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(11);
                }
            }
        }
        else if (strlv > 4 && strlv <= 7)
        {
            // Levels 5 to 7, threshold 4. Lv 6 gives 13, 13, 12.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
                if (strlv - i > 4)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
            }
        }
        else if (strlv > 7 && strlv <= 10)
        {
            // Levels 8 to 10, threshold 7, with sprites 14 over 13.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
                if (strlv - i > 7)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                }
            }
        }
        else if (strlv > 10 && strlv <= 13)
        {
            // Levels 11 to 13, threshold 10, with sprites 15 over 14.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
                if (strlv - i > 10)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                }
            }
        }
        else if (strlv > 13 && strlv <= 16)
        {
            // Levels 14 to 16, threshold 13, with sprites 16 over 15.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
                if (strlv - i > 13)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                }
            }
        }
        else if (strlv > 16 && strlv <= 19)
        {
            // Levels 17 to 19, threshold 16, with sprites 17 over 16. Higher levels leave
            // OStarContent empty.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.OStarContent.transform);
                if (strlv - i > 16)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(17);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                }
            }
        }
    }
    /// <summary>
    /// Same tiers as OStarShow, appended to PStarContent for the next level. It has no level 1
    /// case, so a level of 1 falls into the first tier and gets sprite 11 on all three stars. From
    /// PresentRefresh the argument is the owned level plus one.
    /// </summary>
    public void PStarShow(int strlv)//第二个面板残缺星显示
    {
        // Level 1 and below land here. For level 1, 1 - 0 > 1 fails, so even the first star gets
        // sprite 11.
        if (strlv <= 4)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform);
                if (strlv - i > 1)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(11);
                }
            }
        }
        else if (strlv > 4 && strlv <= 7)
        {
            // Levels 5 to 7, threshold 4. Lv 5 gives 13, 12, 12.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform);
                if (strlv - i > 4)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
            }
        }
        else if (strlv > 7 && strlv <= 10)
        {
            // Levels 8 to 10, threshold 7, with sprites 14 over 13.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform);
                if (strlv - i > 7)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                }
            }
        }
        else if (strlv > 10 && strlv <= 13)
        {
            // Levels 11 to 13, threshold 10, with sprites 15 over 14.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform);
                if (strlv - i > 10)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                }
            }
        }
        else if (strlv > 13 && strlv <= 16)
        {
            // Levels 14 to 16, threshold 13, with sprites 16 over 15.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform);
                if (strlv - i > 13)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                }
            }
        }
        else if (strlv > 16 && strlv <= 19)
        {
            // Levels 17 to 19, threshold 16, with sprites 17 over 16. Anything higher adds no
            // next-level stars.
            for (int i = 0; i < 3; i++)
            {
                GameObject o = Instantiate(IntensifyPanelmanager.IntensifyPanelview.Xing, IntensifyPanelmanager.IntensifyPanelview.PStarContent.transform);
                if (strlv - i > 16)
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(17);
                }
                else
                {
                    o.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                }
            }
        }
    }
    /// <summary>
    /// Intensify runs this through Invoke half a second after it advances the guide step. Invoke
    /// finds the method by its string name, so renaming it breaks those calls without a compile
    /// error. It calls MainPanelctrl.DiaryR, then passes DataManager Curret to Tools.UpdateAccount.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // CancelInvoke by name drops any other GuideR calls still pending on this component, so
        // several guide advances within half a second lead to a single run.
        CancelInvoke("GuideR");
    }
    /// <summary>
    /// Performs one upgrade attempt for the saved selection. It finds the improve row for (type,
    /// id, Eqlv), then checks gold, power, the material flags for the row's InNum and finally Rate,
    /// showing a hint and returning on the first failed check. If all checks pass, it deducts gold
    /// and power, consumes materials, counts the guide step and rolls 1 to 100. A roll at or under
    /// Rate raises the owned level by one; otherwise the level drops by one, but not below 1. It
    /// ends by calling Tools.UpdateAccount and RefreshGo.
    /// </summary>
    public void Intensify()//强化函数，当符合条件的时候，就可以强化。
    {
        // type stays 0 until PresentRefresh or StrongShow has saved a selection, so an attempt
        // before any selection stops here with a log line.
        if (type == 0)
        {
            Debug.Log("数据错误");
            return;
        }
        // Linear search for the row keyed by the saved fields. If none matches, the loop finishes
        // with no changes, and the method still reaches the account update and RefreshGo.
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Type == type && DataManager._Instance.improve[i].EqId == id && DataManager._Instance.improve[i].Lv == Eqlv)
            {
                // Gold and power are read from AcctonArchive[0]. A cost equal to the held amount
                // passes, because only a strictly smaller balance is refused, with StrHin entry
                // 536 shown.
                if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < DataManager._Instance.improve[i].Gold)//判断钱够不够
                {
                    Tools.HinPanel(Tools.StrHin(536));
                    return;
                }
                // The power check follows the gold check, so when both fall short only the gold
                // hint appears.
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.improve[i].Ep)//判断体力够不够
                {
                    Tools.HinPanel(Tools.StrHin(513));
                    return;
                }
                // Four-material rows. Every InNum branch below has the same shape and differs only
                // in which flags it tests and how many materials it consumes.
                if (DataManager._Instance.improve[i].InNum == 4)//材料数量
                {
                    // The flags are the values PresentRefresh computed when the item was last
                    // rendered, and they are not recomputed here. RefreshGo re-renders after each
                    // completed attempt, which recomputes them.
                    if (AT && BT && CT && DT)//材料A，B，C，D材料够不够
                    {
                        // Rate is tested only after the materials. A row with Rate 0 and missing
                        // materials therefore shows the material hint 511 rather than 777.
                        if (DataManager._Instance.improve[i].Rate > 0)//如果材料强化的概率大于0，就可以使用下面的代码执行强化，以下代码是处理强化的结果
                        {
                            // Costs are taken before the roll, so gold, power and materials are
                            // spent on failure too. For example, 1000 gold and a Gold cost of 300
                            // leave 700.
                            UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - DataManager._Instance.improve[i].Gold;//金币减少
                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - DataManager._Instance.improve[i].Ep;//体力减少
                            // Called after both deductions, so the refresh sees the reduced gold
                            // and power.
                            UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();//金钱和体力显示刷新
                            //扣除消耗精华
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InAP, DataManager._Instance.improve[i].InAPN);
                            // Tools.PlayerCosProp is called once per material, starting with A,
                            // each time with the id and count shown on that material's label.
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InBP, DataManager._Instance.improve[i].InBPN);
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InCP, DataManager._Instance.improve[i].InCPN);
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InDP, DataManager._Instance.improve[i].InDPN);
                            // Guide progress: looks up the guide row whose Id equals the archive's
                            // GuideId and counts this attempt only if that row's Type is 21. The
                            // count grows on every paid attempt, whether or not the roll later
                            // succeeds.
                            for (int q = 0; q < DataManager._Instance.guide.Count; q++)
                            {
                                if (DataManager._Instance.guide[q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    // Any other guide Type ends the search without counting.
                                    if (DataManager._Instance.guide[q].Type != 21)
                                    {
                                        break;
                                    }
                                    // GuidePar counts attempts toward the guide row's Par target.
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                    // With Par 3, the third counted attempt reaches the target.
                                    // StrHin 619 is shown, GuidePar returns to 0, and the old
                                    // GuideId is reported to TDGAMission as completed. GuideId
                                    // then moves up by one, and the new id is reported as begun.
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[q].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        // GuideR runs half a second later, after this method has
                                        // already updated the level and called RefreshGo.
                                        Invoke("GuideR", 0.5f);
                                    }
                                    break;
                                }
                            }
                            // Reseeds Unity's generator from the clock before every roll. The cast
                            // narrows the 64-bit tick count to int.
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            // With int bounds, Random.Range excludes the upper bound, so the roll
                            // is 1 to 100. It succeeds when the roll is at most Rate: Rate 30
                            // succeeds on 30 of the 100 values, and Rate 100 or more always
                            // succeeds.
                            if (UnityEngine.Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)//概率计算是否强化成功
                            {
                                // Category 1 updates AcctonWeapon and 2 AcctonSuit. Every other
                                // value, already known to be non-zero, updates AcctonBack.
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        // The owned record is found by the row's EqId, which
                                        // equals the saved id because the row was matched on it.
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // Eqlv copies the raised level so that RefreshGo looks
                                            // up the next row. A level 3 weapon ends at 4.
                                            UiManager._Instance.playerdata.AcctonWeapon[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // Suit success: the level rises by one, and Eqlv
                                            // follows it.
                                            UiManager._Instance.playerdata.AcctonSuit[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // Back item success: the level rises by one, and Eqlv
                                            // follows it.
                                            UiManager._Instance.playerdata.AcctonBack[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Failure path. It uses the same category split but lowers the
                                // owned level.
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // A level of 1 is left unchanged, and so is Eqlv.
                                            // Level 5 drops to 4, while level 1 stays 1.
                                            if (UiManager._Instance.playerdata.AcctonWeapon[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonWeapon[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // The same floor of 1 applies to suits.
                                            if (UiManager._Instance.playerdata.AcctonSuit[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonSuit[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // The same floor of 1 applies to back items.
                                            if (UiManager._Instance.playerdata.AcctonBack[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonBack[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                Debug.Log("强化失败");
                            }
                            // Leaves the search after one attempt, so the account update and
                            // RefreshGo that follow run once.
                            break;
                        }
                        else//如果强化的概率为0，就会永远得不到强化，所以程序直接执行提示后结束
                        {
                            // A Rate of 0 makes success impossible. Hint 777 is shown, and the
                            // method returns before any cost is taken and without the account
                            // update or refresh.
                            Tools.HinPanel(Tools.StrHin(777));
                            return;
                        }
                    }
                    else//有精华不足的话，就会弹出这个提示
                    {
                        // Any false flag among the four stops the attempt with hint 511 before any
                        // cost is taken.
                        Tools.HinPanel(Tools.StrHin(511));
                        return;
                    }
                }
                else if (DataManager._Instance.improve[i].InNum == 3)//材料数量
                {
                    // Three-material rows need AT, BT and CT. DT is ignored.
                    if (AT && BT && CT)//如果A，B，C材料够
                    {
                        if (DataManager._Instance.improve[i].Rate > 0)//下面的代码执行强化，前提word表的强化概率大于0
                        {
                            // Gold and power are charged before the roll, as in the four-material
                            // branch.
                            UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - DataManager._Instance.improve[i].Gold;//金币减少
                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - DataManager._Instance.improve[i].Ep;//体力减少
                            UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();//金钱和体力显示刷新
                            //扣除消耗精华
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InAP, DataManager._Instance.improve[i].InAPN);
                            // B and C follow A. No D material is consumed for these rows.
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InBP, DataManager._Instance.improve[i].InBPN);
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InCP, DataManager._Instance.improve[i].InCPN);
                            // The guide step is counted the same way as in the four-material
                            // branch.
                            for (int q = 0; q < DataManager._Instance.guide.Count; q++)
                            {
                                if (DataManager._Instance.guide[q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[q].Type != 21)
                                    {
                                        break;
                                    }
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[q].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        Invoke("GuideR", 0.5f);
                                    }
                                    break;
                                }
                            }
                            // Same reseed and 1 to 100 roll as in the four-material branch.
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            if (UnityEngine.Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)//强化概率的判断，成功就会强化
                            {
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        // The owned weapon is located by EqId, and its level and
                                        // Eqlv rise together.
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonWeapon[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        // The owned suit is located by EqId for the same
                                        // increment.
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonSuit[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        // The owned back item is located by EqId for the same
                                        // increment.
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonBack[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            break;
                                        }
                                    }
                                }
                            }
                            else//失败代码处理结果，等级减1，但等级为1时不减
                            {
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // Weapon levels do not drop below 1.
                                            if (UiManager._Instance.playerdata.AcctonWeapon[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonWeapon[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // Suit levels do not drop below 1.
                                            if (UiManager._Instance.playerdata.AcctonSuit[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonSuit[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            // Back item levels do not drop below 1.
                                            if (UiManager._Instance.playerdata.AcctonBack[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonBack[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            // One attempt per call, then the account update and refresh.
                            break;
                        }
                        else
                        {
                            // A Rate of 0 gives hint 777 with no cost taken.
                            Tools.HinPanel(Tools.StrHin(777));
                            return;
                        }
                    }
                    else
                    {
                        // Missing A, B or C stops the attempt with hint 511.
                        Tools.HinPanel(Tools.StrHin(511));
                        return;
                    }
                }
                else if (DataManager._Instance.improve[i].InNum == 2)//材料数量
                {
                    // Two-material rows need AT and BT.
                    if (AT && BT)//如果A和B够
                    {
                        if (DataManager._Instance.improve[i].Rate > 0)//下面的代码执行强化，前提word表的强化概率大于0
                        {
                            // Gold and power are charged before the roll.
                            UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - DataManager._Instance.improve[i].Gold;//金币减少
                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - DataManager._Instance.improve[i].Ep;//体力减少
                            UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();//金钱和体力显示刷新
                            //扣除消耗精华
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InAP, DataManager._Instance.improve[i].InAPN);
                            // Only A and B are consumed.
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InBP, DataManager._Instance.improve[i].InBPN);
                            // The guide step is counted here as well.
                            for (int q = 0; q < DataManager._Instance.guide.Count; q++)
                            {
                                if (DataManager._Instance.guide[q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[q].Type != 21)
                                    {
                                        break;
                                    }
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[q].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        Invoke("GuideR", 0.5f);
                                    }
                                    break;
                                }
                            }
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            // A roll of at most Rate succeeds.
                            if (UnityEngine.Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)//强化概率的判断，成功就会强化
                            {
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonWeapon[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonSuit[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonBack[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            break;
                                        }
                                    }
                                }
                            }
                            else//失败后代码处理结果，等级减1，但等级为1的时候不减
                            {
                                // Failure lowers the level by one, with the same floor of 1.
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonWeapon[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonWeapon[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonSuit[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonSuit[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonBack[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonBack[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            // One attempt per call.
                            break;
                        }
                        else
                        {
                            // A Rate of 0 gives hint 777 with no cost taken.
                            Tools.HinPanel(Tools.StrHin(777));
                            return;
                        }
                    }
                    else
                    {
                        // Missing A or B stops the attempt with hint 511.
                        Tools.HinPanel(Tools.StrHin(511));
                        return;
                    }
                }
                else if (DataManager._Instance.improve[i].InNum == 1)//材料数量
                {
                    // Single-material rows need only AT.
                    if (AT)//A数量足够，才行
                    {
                        if (DataManager._Instance.improve[i].Rate > 0)//下面的代码执行强化，前提word表的强化概率大于0
                        {
                            // Gold and power are charged before the roll.
                            UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - DataManager._Instance.improve[i].Gold;//金币减少
                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - DataManager._Instance.improve[i].Ep;//体力减少
                            UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();//金钱和体力显示刷新
                            //扣除消耗精华
                            Tools.PlayerCosProp(DataManager._Instance.improve[i].InAP, DataManager._Instance.improve[i].InAPN);
                            // Guide counting is the same as in the other branches.
                            for (int q = 0; q < DataManager._Instance.guide.Count; q++)
                            {
                                if (DataManager._Instance.guide[q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[q].Type != 21)
                                    {
                                        break;
                                    }
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[q].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        Invoke("GuideR", 0.5f);
                                    }
                                    break;
                                }
                            }
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            // Unlike the other material branches, this one shows a result hint:
                            // StrHin 98 on success, before the level is raised, and StrHin 99 on
                            // failure.
                            if (UnityEngine.Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)//强化概率的判断，成功就会强化
                            {
                                //强化成功就会强化
                                Tools.HinPanel(Tools.StrHin(98));
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonWeapon[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonSuit[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            UiManager._Instance.playerdata.AcctonBack[l].Lv++;
                                            Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            break;
                                        }
                                    }
                                }
                            }
                            else//失败后代码处理结果，等级减1，但等级为1的时候不减
                            {
                                // The failure hint 99 appears before the level is lowered.
                                Tools.HinPanel(Tools.StrHin(99));
                                if (type == 1)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonWeapon[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonWeapon[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (type == 2)
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonSuit[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonSuit[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonBack[l].Lv > 1)
                                            {
                                                UiManager._Instance.playerdata.AcctonBack[l].Lv--;
                                                Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            // One attempt per call.
                            break;
                        }
                        else
                        {
                            // A Rate of 0 gives hint 777 with no cost taken.
                            Tools.HinPanel(Tools.StrHin(777));
                            return;
                        }
                    }
                    else
                    {
                        // A false AT gives hint 511.
                        Tools.HinPanel(Tools.StrHin(511));
                        return;
                    }
                }
                else//没有材料的时候
                {
                    // Rows whose InNum is not 1 to 4, including 0, need no material flags and
                    // consume nothing. Only Rate, gold and power gate the attempt.
                    if (DataManager._Instance.improve[i].Rate > 0)//下面的代码执行强化，前提word表的强化概率大于0
                    {
                        // Gold and power are still charged before the roll.
                        UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - DataManager._Instance.improve[i].Gold;//金币减少
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - DataManager._Instance.improve[i].Ep;//体力减少
                        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();//金钱和体力显示刷新
                        // The guide step is counted for material-free rows too.
                        for (int q = 0; q < DataManager._Instance.guide.Count; q++)
                        {
                            if (DataManager._Instance.guide[q].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                            {
                                if (DataManager._Instance.guide[q].Type != 21)
                                {
                                    break;
                                }
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[q].Par)
                                {
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                    TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    Invoke("GuideR", 0.5f);
                                }
                                break;
                            }
                        }
                        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                        // A roll of at most Rate raises the level. No result hint is shown in this
                        // branch.
                        if (UnityEngine.Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)
                        {
                            if (type == 1)
                            {
                                for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                    {
                                        UiManager._Instance.playerdata.AcctonWeapon[l].Lv++;
                                        Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                        break;
                                    }
                                }
                            }
                            else if (type == 2)
                            {
                                for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                    {
                                        UiManager._Instance.playerdata.AcctonSuit[l].Lv++;
                                        Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                    {
                                        UiManager._Instance.playerdata.AcctonBack[l].Lv++;
                                        Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Failure lowers the level by one, with the same floor of 1.
                            if (type == 1)
                            {
                                for (int l = 0; l < UiManager._Instance.playerdata.AcctonWeapon.Count; l++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonWeapon[l].Id == DataManager._Instance.improve[i].EqId)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonWeapon[l].Lv > 1)
                                        {
                                            UiManager._Instance.playerdata.AcctonWeapon[l].Lv--;
                                            Eqlv = UiManager._Instance.playerdata.AcctonWeapon[l].Lv;
                                        }
                                        break;
                                    }
                                }
                            }
                            else if (type == 2)
                            {
                                for (int l = 0; l < UiManager._Instance.playerdata.AcctonSuit.Count; l++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonSuit[l].Id == DataManager._Instance.improve[i].EqId)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonSuit[l].Lv > 1)
                                        {
                                            UiManager._Instance.playerdata.AcctonSuit[l].Lv--;
                                            Eqlv = UiManager._Instance.playerdata.AcctonSuit[l].Lv;
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int l = 0; l < UiManager._Instance.playerdata.AcctonBack.Count; l++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonBack[l].Id == DataManager._Instance.improve[i].EqId)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[l].Lv > 1)
                                        {
                                            UiManager._Instance.playerdata.AcctonBack[l].Lv--;
                                            Eqlv = UiManager._Instance.playerdata.AcctonBack[l].Lv;
                                        }
                                        break;
                                    }
                                }
                            }
                            Debug.Log("强化失败");
                        }
                        // One attempt per call.
                        break;
                    }
                    else
                    {
                        // A Rate of 0 gives hint 777 with no cost taken.
                        Tools.HinPanel(Tools.StrHin(777));
                        return;
                    }
                }

            }
        }
        // Reached after a finished attempt or when no row matched. The early returns skip it, so
        // refused attempts pass nothing to Tools.UpdateAccount.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // RefreshGo uses the updated Eqlv to choose between re-rendering the detail view and
        // showing the final view.
        RefreshGo();
    }
    /// <summary>
    /// Picks the view after an attempt by looking up the row for (type, id, Eqlv). A positive Rate
    /// means another attempt is possible, so the detail view is rebuilt with PresentRefresh, which
    /// also recomputes the material flags. A Rate of 0 switches to the final view. When no row
    /// matches, nothing on the panel changes.
    /// </summary>
    public void RefreshGo()//刷新强化面板内容
    {
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Type == type && DataManager._Instance.improve[i].EqId == id && DataManager._Instance.improve[i].Lv == Eqlv)
            {
                // After a level 3 item fails and drops to 2, this re-renders the level 2 row with
                // that row's own costs and materials.
                if (DataManager._Instance.improve[i].Rate > 0)//角色强化刷新，如果还有下一级那就会把内容刷新为下一级的强化内容
                {
                    PresentRefresh(type, id, Eqlv, EqIcon);
                    return;
                }
                else//最后的强化刷新
                {
                    // Final view: the selection list and the Strong part are hidden and lvMax is
                    // shown, then StrongShow fills it with the same saved selection.
                    IntensifyPanelmanager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                    IntensifyPanelmanager.IntensifyPanelview.Strong.gameObject.SetActive(false);
                    IntensifyPanelmanager.IntensifyPanelview.lvMax.gameObject.SetActive(true);
                    StrongShow(type, Eqlv, id, EqIcon);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Fills the final view for one item. It saves the same four selection fields that
    /// PresentRefresh saves, clears StarContent and sets the Equip icon. It then finds the row for
    /// (str, EqID, lv) and writes that row's attribute to AddDataText and its stars through
    /// StarShow.
    /// </summary>
    public void StrongShow(int str, int lv, int EqID, int Icon)//最后的强化面板显示函数
    {
        id = EqID;//获取对象ID
        Eqlv = lv;//获取对象等级
        EqIcon = Icon;//获取对象Icon
        type = str;//获取对象分类
        // Cleared first because StarShow only appends.
        StarClear();//清理星星显示的容器
        IntensifyPanelmanager.IntensifyPanelview.Equip.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(Icon);
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            // If no row matches, StarContent stays empty and AddDataText keeps whatever text it
            // had.
            if (DataManager._Instance.improve[i].Type == type && DataManager._Instance.improve[i].EqId == EqID && DataManager._Instance.improve[i].Lv == lv)
            {
                IntensifyPanelmanager.IntensifyPanelview.AddDataText.text = "";
                IntensifyPanelmanager.IntensifyPanelview.AddDataText.text = Tools.StrHin(Tools.AbiTypeName(DataManager._Instance.improve[i].AtId)) + ":" + DataManager._Instance.improve[i].AtNum.ToString();//强化属性增加显示
                // StarShow draws from the lv argument, which equals the row's Lv because the row
                // was matched on it.
                StarShow(lv);
                break;
            }
        }
    }
}//脚本名称和类名保持一致
