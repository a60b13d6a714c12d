/*
 * Applies backpack items to the player and rebuilds map objects from the save when a map is
 * entered. PlayerUse edits the account in DataManager._Instance.Curret whose Id equals
 * AcctonDataId, while PlayerUseTwo edits UiManager._Instance.playerdata; both read the prop table
 * and branch on its Type (2, 3, 4). The restore methods (Restore, RestoreT, Record, RecordC,
 * GenerateMap) place objects through GenerateTWO using table positions and saved state, then
 * attach Room, TipBuild or MapResN and parent them under the Broot, Sroot and Troot scene roots.
 * Restore also reseats inn guests from the saved shopinn list, and ShopNpcLeve supplies their exit
 * path. Every method reads the DataManager and UiManager singletons, so their tables, player data
 * and roots must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.Rendering;
public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// 玩家使用道具，删除
    /// </summary>
    /// <param name="str">道具ID</param>
    /// <param name="MaxPackNum">背包最大值</param>
    /// <returns>0=删除 1=减少 -1=背包满了 -2=道具表无此道具 -3=档案中无此道具 -4=无此档案 -5=道具不可使用</returns>
    public static int PlayerUse(int str, int MaxPackNum)
    {
        // Only the account whose Id equals AcctonDataId is edited; if no account matches, the loop
        // ends and -4 is returned.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                // The backpack entry is matched on its Num, not its Id, and the first match wins;
                // if none matches, -3 is returned.
                for (int a = 0; a < DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count; a++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Num == str)
                    {
                        for (int k = 0; k < DataManager._Instance.prop.Count; k++)
                        {
                            // The entry's Id selects the prop table row whose Type, Vacancy,
                            // DropId and stat bonuses drive the branches below; with no row, -2 is
                            // returned.
                            if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Id == DataManager._Instance.prop[k].Id)
                            {
                                if (DataManager._Instance.prop[k].Type == 2)
                                {
                                    // Free slots are MaxPackNum minus the entries held. With
                                    // MaxPackNum 20 and 17 entries there are 3 free, so a Vacancy
                                    // of 4 takes the else branch: a hint is shown, -1 is returned
                                    // and nothing is consumed or applied.
                                    if (MaxPackNum - DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count >= DataManager._Instance.prop[k].Vacancy)
                                    {
                                        // DropId 0 means the item gives no drop. Otherwise every
                                        // drop row with that Id is rolled, so two rows with the
                                        // same Id give two rolls.
                                        if (DataManager._Instance.prop[k].DropId != 0)
                                        {
                                            for (int d = 0; d < DataManager._Instance.drop.Count; d++)
                                            {
                                                if (DataManager._Instance.drop[d].Id == DataManager._Instance.prop[k].DropId)
                                                {
                                                    // DropOutTWO is given the row index d, not the drop
                                                    // Id; a null result only logs an error and the item
                                                    // is still used.
                                                    Product pr = DropOutTWO(d);
                                                    if (pr == null)
                                                    {
                                                        Debug.LogError("掉落物品不存在！");
                                                    }
                                                    else 
                                                    {
                                                        // Each gathered drop refreshes the main panel at
                                                        // once, before the stat changes below are applied.
                                                        PlayerGatherTWO(pr.PropId, pr.Amount);
                                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                    }
                                                }
                                            }
                                        }
                                        // Hp is added before the level-up loop. Any level-up
                                        // overwrites Hp with the new MaxHp, and the clamp further
                                        // down caps any overflow.
                                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp += DataManager._Instance.prop[k].Hp;
                                        // Exp is gained only below MaxLV, so at max level the
                                        // item's Exp is dropped and only the other bonuses apply.
                                        if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV < DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxLV)
                                        {
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp += DataManager._Instance.prop[k].Exp;
                                            // sy is the surplus over the level threshold. From Exp
                                            // 80 and MaxExp 100, a +150 item gives Exp 230 and sy
                                            // 130. The loop subtracts 100 (Exp 130) and raises LV;
                                            // if the new MaxExp is 120, sy is 10, so it runs again
                                            // to reach Exp 10 and stops once the next MaxExp
                                            // exceeds 10.
                                            int sy = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp - DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp;
                                            if (sy >= 0)
                                            {
                                                while (sy >= 0)
                                                {
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp -= DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV += 1;
                                                    // PlayerLvMaxExp for the new level gives the next
                                                    // threshold and the new caps. Hp is refilled to the
                                                    // new MaxHp. Attack is not touched on this path.
                                                    Level le = PlayerLvMaxExp(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV);
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = le.Exp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = le.Ep;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp = le.Hp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = le.Exp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp;
                                                    // On reaching MaxLV, any surplus Exp is discarded
                                                    // and sy is forced to -1, which ends the loop even
                                                    // if the Exp would cover more levels.
                                                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV >= DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxLV)
                                                    {
                                                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = 0;
                                                        sy = -1;
                                                    }
                                                    else
                                                    {
                                                        sy = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp - DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp;
                                                    }
                                                }
                                            }
                                        }
                                        // Ep, Gold and Crystal (from the row's Money) are added
                                        // after the level-up, so the PlayerPower clamp below
                                        // compares against the new MaxPlayerPower.
                                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower += DataManager._Instance.prop[k].Ep;
                                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Gold += DataManager._Instance.prop[k].Gold;
                                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Crystal += DataManager._Instance.prop[k].Money;
                                        // Hp and PlayerPower are capped at their maxima; Gold and
                                        // Crystal have no cap.
                                        if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp > DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp)
                                        {
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp;
                                        }
                                        if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower > DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower)
                                        {
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower;
                                        }
                                        // The movement component's Hp is copied from
                                        // UiManager._Instance.playerdata, not from the account
                                        // record edited above.
                                        UiManager._Instance.player.gameObject.GetComponent<PlayerMoveAi>().Hp = UiManager._Instance.playerdata.AcctonArchive[0].Hp;
                                        // One unit is consumed only after all effects are applied.
                                        // When the count reaches zero the entry is removed and 0
                                        // is returned; otherwise 1.
                                        DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Quantity -= 1;
                                        if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Quantity == 0)
                                        {
                                            DataManager._Instance.Curret.AcctonData[i].AcctonProp.Remove(DataManager._Instance.Curret.AcctonData[i].AcctonProp[a]);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            return 0;
                                        }
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        return 1;
                                    }
                                    else
                                    {
                                        // The hint text is StrHin(501), then the required Vacancy,
                                        // then StrHin(502).
                                        HinPanel(StrHin(501) + DataManager._Instance.prop[k].Vacancy + StrHin(502));
                                        return -1;
                                    }
                                }
                                else if (DataManager._Instance.prop[k].Type == 3)
                                {
                                    // Type 3 needs no free slots. It consumes one unit, then
                                    // GenerateTWO places the row's CallNpcId at the player's
                                    // position with Y rotation 160 and 0 as the last argument.
                                    DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Quantity -= 1;
                                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Quantity == 0)
                                    {
                                        DataManager._Instance.Curret.AcctonData[i].AcctonProp.Remove(DataManager._Instance.Curret.AcctonData[i].AcctonProp[a]);
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        // The spawn happens after the entry is removed and the
                                        // panel refreshed; prop[k] is still readable because only
                                        // the backpack entry was removed.
                                        GenerateTWO(1, DataManager._Instance.prop[k].CallNpcId, UiManager._Instance.player.gameObject.transform.position, 0, (float)160, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                                        return 0;
                                    }
                                    else
                                    {
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        GenerateTWO(1, DataManager._Instance.prop[k].CallNpcId, UiManager._Instance.player.gameObject.transform.position, 0, (float)160, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                                        return 1;
                                    }
                                }
                                else if (DataManager._Instance.prop[k].Type == 4)
                                {
                                    // Type 4 consumes one unit and passes Curret to UpdateAccount
                                    // with the new count before MapInto(7004) runs. Both counts
                                    // return in the same way: 0 if the entry was removed, 1 if
                                    // not.
                                    DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Quantity -= 1;
                                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[a].Quantity == 0)
                                    {
                                        DataManager._Instance.Curret.AcctonData[i].AcctonProp.Remove(DataManager._Instance.Curret.AcctonData[i].AcctonProp[a]);
                                        UpdateAccount(DataManager._Instance.Curret);
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        MapInto(7004);
                                        return 0;
                                    }
                                    else
                                    {
                                        UpdateAccount(DataManager._Instance.Curret);
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        MapInto(7004);
                                        return 1;
                                    }
                                }
                                else
                                {
                                    // Any Type other than 2, 3 or 4 shows hint 503 and returns -5
                                    // without consuming anything.
                                    HinPanel(StrHin(503));
                                    return -5;
                                }
                            }
                        }
                        // Reached only when the backpack entry's Id has no row in the prop table.
                        Debug.LogError("道具表中无此道具！");
                        return -2;
                    }
                }
                // Reached when the account exists but no entry has Num equal to str.
                Debug.LogError("档案中无此道具！");
                return -3;
            }
        }
        // Reached when no account Id equals AcctonDataId.
        Debug.LogError("无此档案！");
        return -4;
    }
    /// <summary>
    /// 玩家使用道具，删除
    /// </summary>
    /// <param name="PorpId">道具ID</param>
    /// <param name="MaxPackNum">背包最大值</param>
    /// <returns>0=删除 1=使用 -1=道具表无此道具或道具不可使用 -2=背包中无此道具</returns>
    public static int PlayerUseTwo(int PorpId, int MaxPackNum)
    {
        // The prop table is searched first by PorpId. An unknown Id falls through to the final -1
        // with no hint, so -1 covers both an unknown item and an unusable Type.
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (PorpId == DataManager._Instance.prop[i].Id)
            {
                if (DataManager._Instance.prop[i].Type == 2)
                {
                    // The backpack searched is UiManager._Instance.playerdata's, matched on Id
                    // (PlayerUse matches on Num); the first entry wins.
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonProp.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonProp[j].Id == PorpId)
                        {
                            if (DataManager._Instance.prop[i].DropId != 0)
                            {
                                // Here the free-slot check only gates the drop roll. With too few
                                // slots the drop is skipped silently, but the item is still
                                // consumed and its stats still apply, and no -1 is returned.
                                if (MaxPackNum - UiManager._Instance.playerdata.AcctonProp.Count >= DataManager._Instance.prop[i].Vacancy)
                                {
                                    for (int d = 0; d < DataManager._Instance.drop.Count; d++)
                                    {
                                        if (DataManager._Instance.drop[d].Id == DataManager._Instance.prop[i].DropId)
                                        {
                                            Product pr = DropOutTWO(d);
                                            if (pr != null)
                                            {
                                                PlayerGatherTWO(pr.PropId, pr.Amount);
                                            }
                                        }
                                    }
                                }
                            }
                            // One unit is consumed before the effects. The entry is removed when
                            // its count falls below 1; later steps read prop[i], not the removed
                            // entry.
                            UiManager._Instance.playerdata.AcctonProp[j].Quantity -= 1;
                            if (UiManager._Instance.playerdata.AcctonProp[j].Quantity < 1)
                            {
                                UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[j]);
                            }

                            // Hp, Exp and the level-up loop follow the same rules as in PlayerUse,
                            // but on playerdata.
                            UiManager._Instance.playerdata.AcctonArchive[0].Hp += DataManager._Instance.prop[i].Hp;
                            if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].Exp += DataManager._Instance.prop[i].Exp;
                                int sy = UiManager._Instance.playerdata.AcctonArchive[0].Exp - UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;
                                if (sy >= 0)
                                {
                                    while (sy >= 0)
                                    {
                                        UiManager._Instance.playerdata.AcctonArchive[0].Exp -= UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;
                                        UiManager._Instance.playerdata.AcctonArchive[0].LV += 1;
                                        Level le = PlayerLvMaxExp(UiManager._Instance.playerdata.AcctonArchive[0].LV);
                                        UiManager._Instance.playerdata.AcctonArchive[0].MaxExp = le.Exp;
                                        UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower = le.Ep;
                                        UiManager._Instance.playerdata.AcctonArchive[0].MaxHp = le.Hp;
                                        UiManager._Instance.playerdata.AcctonArchive[0].MaxExp = le.Exp;
                                        UiManager._Instance.playerdata.AcctonArchive[0].Hp = UiManager._Instance.playerdata.AcctonArchive[0].MaxHp;
                                        // Each level-up also rebuilds Attack as le.Att plus the
                                        // Hurt of the weapon whose Id equals the equipped Weapon.
                                        // For Att 30 and Hurt 12 that is 42; if no weapon matches,
                                        // Attack stays at le.Att.
                                        UiManager._Instance.playerdata.AcctonArchive[0].Attack = le.Att;
                                        for (int y = 0; y < DataManager._Instance.weapon.Count; y++)
                                        {
                                            if (DataManager._Instance.weapon[y].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                                            {
                                                UiManager._Instance.playerdata.AcctonArchive[0].Attack = le.Att + DataManager._Instance.weapon[y].Hurt;
                                            }
                                        }

                                        // Reaching MaxLV zeroes Exp and forces sy to -1, ending
                                        // the loop.
                                        if (UiManager._Instance.playerdata.AcctonArchive[0].LV >= UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                                        {
                                            sy = -1;
                                            UiManager._Instance.playerdata.AcctonArchive[0].Exp = 0;
                                        }
                                        else
                                        {
                                            sy = UiManager._Instance.playerdata.AcctonArchive[0].Exp - UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;
                                        }
                                    }
                                }
                            }
                            // Ep, Gold and Crystal are added after levelling, so the PlayerPower
                            // cap uses the new MaxPlayerPower.
                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower += DataManager._Instance.prop[i].Ep;
                            UiManager._Instance.playerdata.AcctonArchive[0].Gold += DataManager._Instance.prop[i].Gold;
                            UiManager._Instance.playerdata.AcctonArchive[0].Crystal += DataManager._Instance.prop[i].Money;
                            if (UiManager._Instance.playerdata.AcctonArchive[0].Hp > UiManager._Instance.playerdata.AcctonArchive[0].MaxHp)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].Hp = UiManager._Instance.playerdata.AcctonArchive[0].MaxHp;
                            }
                            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower > UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
                            }
                            // The scene player's PlayerMoveAi Hp is set to the new value before
                            // the panel refreshes.
                            UiManager._Instance.player.gameObject.GetComponent<PlayerMoveAi>().Hp = UiManager._Instance.playerdata.AcctonArchive[0].Hp;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                            // Type 2 returns 1 whether or not the entry was removed.
                            return 1;
                        }
                    }
                    // The item exists in the table but not in the backpack: hint 518 and -2.
                    HinPanel(StrHin(518));
                    return -2;
                }
                else if (DataManager._Instance.prop[i].Type == 3)
                {
                    // Type 3 consumes one unit, refreshes, then places CallNpcId at the player's
                    // position with Y rotation 160. It returns 1 even when the entry was removed.
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonProp.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonProp[j].Id == PorpId)
                        {
                            UiManager._Instance.playerdata.AcctonProp[j].Quantity -= 1;
                            if (UiManager._Instance.playerdata.AcctonProp[j].Quantity < 1)
                            {
                                UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[j]);
                            }
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                            GenerateTWO(1, DataManager._Instance.prop[i].CallNpcId, UiManager._Instance.player.gameObject.transform.position, 0, (float)160, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                            return 1;
                        }
                    }
                    HinPanel(StrHin(518));
                    return -2;
                }
                else if (DataManager._Instance.prop[i].Type == 4)
                {
                    // Type 4 passes Curret to UpdateAccount, refreshes and calls MapInto(7004). It
                    // returns 0 when the last unit was removed and 1 otherwise.
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonProp.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonProp[j].Id == PorpId)
                        {
                            UiManager._Instance.playerdata.AcctonProp[j].Quantity -= 1;
                            if (UiManager._Instance.playerdata.AcctonProp[j].Quantity < 1)
                            {
                                UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[j]);
                                UpdateAccount(DataManager._Instance.Curret);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                MapInto(7004);
                                return 0;
                            }
                            else
                            {
                                UpdateAccount(DataManager._Instance.Curret);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                MapInto(7004);
                                return 1;
                            }
                        }
                    }
                    HinPanel(StrHin(518));
                    return -2;
                }
                else
                {
                    // A known item of any other Type shows hint 503 and returns -1 without
                    // consuming anything.
                    HinPanel(StrHin(503));
                    return -1;
                }
            }
        }
        // Reached only when PorpId has no row in the prop table.
        return -1;
    }
    /// <summary>
    /// For each saved mapPn entry with Num above 0, this finds a mappron row with the same Id on
    /// map str. It places that row's NpcId at the row's position and rotation, then tags the object
    /// with MapResN carrying the saved Id and Num. Entries with Num 0 are skipped.
    /// </summary>
    public static void  GenerateMap(int str)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.mapPn.Count; i++)
        {
            if (UiManager._Instance.playerdata.mapPn[i].Num > 0)
            {
                for (int j = 0; j < DataManager._Instance.mappron.Count; j++)
                {
                    // A row with the right Id on another map does not end the search; only the
                    // first matching row on map str is used, then break moves to the next saved
                    // entry.
                    if (DataManager._Instance.mappron[j].Id == UiManager._Instance.playerdata.mapPn[i].Id)
                    {
                        if (DataManager._Instance.mappron[j].MapId == str)
                        {
                            Vector3 vector31 = new Vector3(DataManager._Instance.mappron[j].PositionX, DataManager._Instance.mappron[j].PositionY, DataManager._Instance.mappron[j].PositionZ);
                            GameObject G1 = GenerateTWO(DataManager._Instance.mappron[j].MapId, DataManager._Instance.mappron[j].NpcId, vector31, DataManager._Instance.mappron[j].RotationX, DataManager._Instance.mappron[j].RotationY, DataManager._Instance.mappron[j].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                            // MapResN is added fresh, then read back with GetComponent to copy the
                            // saved Id and Num onto it.
                            G1.AddComponent<MapResN>();
                            G1.gameObject.GetComponent<MapResN>().ID = UiManager._Instance.playerdata.mapPn[i].Id;
                            G1.gameObject.GetComponent<MapResN>().Num = UiManager._Instance.playerdata.mapPn[i].Num;
                            break;
                        }
                    }
                }
            }
            
        }
    }
    /// <summary>
    /// i is a row index into mappron, not a row Id. The row's Id is passed as GenerateTWO's last
    /// argument, while TipBuild's id and Ro both get the index i and Type is fixed at 13. If
    /// GenerateTWO returns null, only the index is logged.
    /// </summary>
    public static void RecordC(int i)
    {
        Vector3 vector3 = new Vector3(DataManager._Instance.mappron[i].PositionX, DataManager._Instance.mappron[i].PositionY, DataManager._Instance.mappron[i].PositionZ);
        GameObject G1 = GenerateTWO(DataManager._Instance.mappron[i].MapId, DataManager._Instance.mappron[i].NpcId, vector3, DataManager._Instance.mappron[i].RotationX, DataManager._Instance.mappron[i].RotationY, DataManager._Instance.mappron[i].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, DataManager._Instance.mappron[i].Id);
        if (G1 != null)
        {
            G1.AddComponent<TipBuild>();
            G1.GetComponent<TipBuild>().id = i;
            G1.GetComponent<TipBuild>().Type = 13;
            G1.GetComponent<TipBuild>().Ro = i;
        }
        else
        {
            Debug.Log("mappron" + i);
        }
    }
    /// <summary>
    /// Spawns every mappron row of the map now played whose Num is below the save's NBuId.
    /// </summary>
    public static void Record()
    {
        for (int i = 0; i < DataManager._Instance.mappron.Count; i++)
        {
            // Only the rows of the map now played are spawned, as in RestoreT.
            if (DataManager._Instance.mappron[i].MapId != UiManager._Instance.playerdata.MapId)
            {
                continue;
            }
            // A row is placed when its Num is below the save's NBuId. With NBuId 3, rows with Num
            // 0, 1 and 2 on the current map are placed and the rest are not.
            if (DataManager._Instance.mappron[i].Num < UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                RecordC(i);
            }

        }
    }
    public static void RestoreT()
    {
        // completed and mapreb are walked in step: completed[i]'s saved Npcid and Id are placed at
        // mapreb[i]'s position. This relies on both lists sharing one order, with mapreb at least
        // as long as completed.
        for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
        {
            // Only the spots of the map now played are rebuilt.
            if (DataManager._Instance.mapreb[i].MapId != UiManager._Instance.playerdata.MapId)
            {
                continue;
            }
            Vector3 vector3 = new Vector3(DataManager._Instance.mapreb[i].PositionX, DataManager._Instance.mapreb[i].PositionY, DataManager._Instance.mapreb[i].PositionZ);
            GameObject G1 = GenerateTWO(DataManager._Instance.mapreb[i].MapId, UiManager._Instance.playerdata.completed[i].Npcid, vector3, DataManager._Instance.mapreb[i].RotationX, DataManager._Instance.mapreb[i].RotationY, DataManager._Instance.mapreb[i].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, UiManager._Instance.playerdata.completed[i].Id);
            if (G1 != null)
            {
                // The object is named after the index i. Restore names it after the mapreb Id
                // instead.
                G1.name = (i).ToString();
                G1.transform.name = G1.name;
                // The mapreb Id range picks the parent: below 100 is Broot (with a Room), 100 to
                // 299 is Sroot, 300 to 599 is Troot, and 600 or above gets no parent.
                if (DataManager._Instance.mapreb[i].Id < 100)
                {
                    G1.gameObject.transform.SetParent(UiManager._Instance.Broot.transform);
                    // A room seats as many guests as its saved State, as in Restore: an unbuilt
                    // plot (State 0) seats none.
                    G1.AddComponent<Room>();
                    // The Room starts empty (NowNpc 0) and its Type is fixed at 1.
                    G1.GetComponent<Room>().MaxNpc = UiManager._Instance.playerdata.completed[i].State;
                    G1.GetComponent<Room>().NowNpc = 0;
                    G1.GetComponent<Room>().Type = 1;
                }
                else if (DataManager._Instance.mapreb[i].Id < 300)
                {
                    G1.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);
                }
                else if (DataManager._Instance.mapreb[i].Id < 600)
                {
                    G1.gameObject.transform.SetParent(UiManager._Instance.Troot.transform);
                }
                // Only a saved State from 3 to 12 gets a TipBuild. Its Type is the State, its id
                // the saved Npcid, and Ro and Rb come from the row's ConID and bookId.
                if (UiManager._Instance.playerdata.completed[i].State >= 3)
                {
                    if (UiManager._Instance.playerdata.completed[i].State < 13)
                    {
                        G1.AddComponent<TipBuild>();
                        G1.GetComponent<TipBuild>().id = UiManager._Instance.playerdata.completed[i].Npcid;
                        G1.GetComponent<TipBuild>().Type = UiManager._Instance.playerdata.completed[i].State;
                        G1.GetComponent<TipBuild>().Ro = DataManager._Instance.mapreb[i].ConID;
                        G1.GetComponent<TipBuild>().Rb = DataManager._Instance.mapreb[i].bookId;
                    }
                }
            }
            else
            {
                // On a failed spawn only the saved Id is logged and the loop continues.
                Debug.Log(UiManager._Instance.playerdata.completed[i].Id);
            }

        }
    }
    /// <summary>
    /// Only the first map row whose Id equals str is used, and the method returns after it. Each
    /// mapreb row of that map is either rebuilt from its completed entry, with any seated inn
    /// guest, or placed from table defaults and added to the save.
    /// </summary>
    public static void Restore(int str)
    {
        // sy records whether the current mapreb row was found in the save; it is reset at the end
        // of each row.
        bool sy = false;
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].Id == str)
            {
                for (int j = 0; j < DataManager._Instance.mapreb.Count; j++)
                {
                    if (DataManager._Instance.mapreb[j].MapId == DataManager._Instance.map[i].Id)
                    {
                        for (int d = 0; d < UiManager._Instance.playerdata.completed.Count; d++)
                        {
                            // The mapreb row is matched to its saved entry by Id, and the first
                            // match is used.
                            if (DataManager._Instance.mapreb[j].Id == UiManager._Instance.playerdata.completed[d].Id)
                            {
                                Vector3 vector3 = new Vector3(DataManager._Instance.mapreb[j].PositionX, DataManager._Instance.mapreb[j].PositionY, DataManager._Instance.mapreb[j].PositionZ);
                                GameObject G1 = GenerateTWO(DataManager._Instance.mapreb[j].MapId, UiManager._Instance.playerdata.completed[d].Npcid, vector3, DataManager._Instance.mapreb[j].RotationX, DataManager._Instance.mapreb[j].RotationY, DataManager._Instance.mapreb[j].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, UiManager._Instance.playerdata.completed[d].Id);
                                // Only spots with Id below 100 get a Room. Its MaxNpc is the saved
                                // State, so a State of 0 gives a room with no seats.
                                if(G1 != null && UiManager._Instance.playerdata.completed[d].Id < 100)
                                {
                                    G1.AddComponent<Room>();
                                    G1.GetComponent<Room>().MaxNpc = UiManager._Instance.playerdata.completed[d].State;
                                    G1.GetComponent<Room>().NowNpc = 0;
                                    G1.GetComponent<Room>().Type = 1;
                                }
                                if (G1 != null)
                                {
                                    // The object is named after the mapreb Id. Ids from 100 to 299
                                    // go under Sroot and get a TipBuild when bookId is above 0;
                                    // 300 to 499 go under Troot; 500 and above keep no parent.
                                    G1.name = (DataManager._Instance.mapreb[j].Id).ToString();
                                    G1.transform.name = G1.name;
                                    if (DataManager._Instance.mapreb[j].Id < 100)
                                    {
                                        G1.gameObject.transform.SetParent(UiManager._Instance.Broot.transform);
                                    }
                                    else if (DataManager._Instance.mapreb[j].Id < 300)
                                    {
                                        G1.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);
                                        if (DataManager._Instance.mapreb[j].bookId > 0)
                                        {
                                            G1.AddComponent<TipBuild>();
                                            G1.GetComponent<TipBuild>().id = DataManager._Instance.mapreb[j].bookId;
                                        }
                                    }
                                    else if (DataManager._Instance.mapreb[j].Id < 500)
                                    {
                                        G1.gameObject.transform.SetParent(UiManager._Instance.Troot.transform);
                                    }
                                }
                                else
                                {
                                    Debug.Log(UiManager._Instance.playerdata.completed[d].Id);
                                }

                                sy = true;
                                // A saved Npcid of 0 skips guest restoring and leaves the
                                // saved-entry loop at once.
                                if (UiManager._Instance.playerdata.completed[d].Npcid == 0)
                                {
                                    break;
                                }
                                // k locates the first mapreb row with the saved Id, which is
                                // normally row j. That row's ShopA names the animator flag set on
                                // the guest.
                                for (int k = 0; k < DataManager._Instance.mapreb.Count; k++)
                                {
                                    if (DataManager._Instance.mapreb[k].Id == UiManager._Instance.playerdata.completed[d].Id)
                                    {
                                        for (int sine = 0; sine < DataManager._Instance.inn.Count; sine++)
                                        {
                                            // The inn row linked to this spot is the one whose
                                            // RebMapId equals the spot's Id; only the first such
                                            // row is used.
                                            if (DataManager._Instance.inn[sine].RebMapId == DataManager._Instance.mapreb[k].Id)
                                            {
                                                for (int san = 0; san < UiManager._Instance.playerdata.shopinn.Count; san++)
                                                {
                                                    // A seat is restored only when its Id matches the
                                                    // inn row, its State is not 0 and it has an NpcId.
                                                    if (UiManager._Instance.playerdata.shopinn[san].Id == DataManager._Instance.inn[sine].Id && UiManager._Instance.playerdata.shopinn[san].State != 0 && UiManager._Instance.playerdata.shopinn[san].NpcId > 0)
                                                    {
                                                        int sy3 = 0;
                                                        // T holds the seconds still to wait, counted from
                                                        // the account's ByTime. With T 300 and 120 seconds
                                                        // elapsed, sy3 is 180. With 400 seconds elapsed the
                                                        // seat is cleared below instead.
                                                        if (UiManager._Instance.playerdata.shopinn[san].T > 0)
                                                        {
                                                            DateTime currentTime = DateTime.Now;
                                                            TimeSpan span = currentTime - UiManager._Instance.playerdata.AcctonArchive[0].ByTime;
                                                            Debug.Log("当前世界时间" + currentTime + "/时间间隔" + span.TotalSeconds + "/需要的时间" + UiManager._Instance.playerdata.shopinn[san].T);
                                                            sy3 = UiManager._Instance.playerdata.shopinn[san].T - (int)span.TotalSeconds;
                                                            // An expired seat has T, OrderDishes, State and
                                                            // NpcId reset to 0, and the break leaves without
                                                            // placing the guest.
                                                            if (UiManager._Instance.playerdata.shopinn[san].T < span.TotalSeconds)
                                                            {
                                                                UiManager._Instance.playerdata.shopinn[san].T = 0;
                                                                UiManager._Instance.playerdata.shopinn[san].OrderDishes = 0;
                                                                UiManager._Instance.playerdata.shopinn[san].State = 0;
                                                                UiManager._Instance.playerdata.shopinn[san].NpcId = 0;
                                                                break;
                                                            }
                                                        }

                                                        {
                                                            // The guest is placed at the spot's position and
                                                            // rotation with 0 as the last argument, and
                                                            // ShopNpcMove is set to seated and ordered. shopid
                                                            // takes the saved OrderDishes and id takes the
                                                            // seat's Index.
                                                            GameObject SHop = GenerateTWO(DataManager._Instance.mapreb[j].MapId, UiManager._Instance.playerdata.shopinn[san].NpcId, vector3, DataManager._Instance.mapreb[j].RotationX, DataManager._Instance.mapreb[j].RotationY, DataManager._Instance.mapreb[j].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                                                            SHop.GetComponent<ShopNpcMove>().isMove = false;
                                                            SHop.GetComponent<ShopNpcMove>().isGoods = true;
                                                            SHop.GetComponent<ShopNpcMove>().RebMapId = DataManager._Instance.inn[sine].RebMapId;
                                                            SHop.GetComponent<ShopNpcMove>().shopid = UiManager._Instance.playerdata.shopinn[san].OrderDishes;
                                                            SHop.GetComponent<ShopNpcMove>().id = UiManager._Instance.playerdata.shopinn[san].Index;
                                                            // The exit path comes from ShopNpcLeve, with the
                                                            // seat's Index used as the inn Id.
                                                            SHop.GetComponent<ShopNpcMove>().LeavePositions = ShopNpcLeve(UiManager._Instance.playerdata.shopinn[san].Index);
                                                            
                                                            GameObject Tm;
                                                            // The Effects_zzz child starts inactive, sits 0.2
                                                            // behind the guest on z, and is turned -90 degrees
                                                            // on x.
                                                            Tm = Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), SHop.transform) as GameObject;
                                                            Tm.name = "Tm";
                                                            Tm.transform.name = "Tm";
                                                            Tm.gameObject.SetActive(false);
                                                            Tm.transform.position = new Vector3(SHop.transform.position.x, SHop.transform.position.y, SHop.transform.position.z - 0.2f);
                                                            Tm.transform.localRotation = Quaternion.Euler(-90, 0, 0);
                                                            SHop.GetComponent<Animator>().SetBool(DataManager._Instance.mapreb[k].ShopA, true);
                                                            SHop.GetComponent<ShopNpcMove>().displayStatus();
                                                            SHop.GetComponent<ShopNpcMove>().isTrigger = true;
                                                            // The spot object must have a child named hang_yizi.
                                                            // The guest is reparented under it, then its local
                                                            // rotation and position are zeroed so it sits
                                                            // exactly on that point.
                                                            GameObject sy2 = G1.transform.Find("hang_yizi").gameObject;
                                                            SHop.transform.SetParent(sy2.transform);

                                                            SHop.transform.localEulerAngles = Vector3.zero;
                                                            SHop.transform.localPosition = Vector3.zero;
                                                            // When T was 0, sy3 stays 0 and DoThing is skipped;
                                                            // otherwise the remaining seconds are passed with 1.
                                                            if (sy3 != 0)
                                                            {
                                                                SHop.GetComponent<ShopNpcMove>().DoThing(sy3, 1);
                                                            }
                                                            break;
                                                        }
                                                    }

                                                }
                                                // These breaks unwind in turn from the inn row,
                                                // mapreb row and saved-entry loops, so one guest at
                                                // most is restored per spot.
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // A mapreb row with no saved entry gets a new Completed with the table Id
                        // and NpcId added to the save, so the next Restore finds it. The spot is
                        // then placed from table defaults.
                        if (sy == false)
                        {
                            Completed shopRen = new Completed();
                            shopRen.Id = DataManager._Instance.mapreb[j].Id;
                            shopRen.Npcid = DataManager._Instance.mapreb[j].NpcId;
                            UiManager._Instance.playerdata.completed.Add(shopRen);

                            Vector3 vector31 = new Vector3(DataManager._Instance.mapreb[j].PositionX, DataManager._Instance.mapreb[j].PositionY, DataManager._Instance.mapreb[j].PositionZ);
                            // This path adds no Room, even for Ids below 100. Every Id of 300 or
                            // above falls to the last branch and goes under Troot.
                            GameObject G2 = GenerateTWO(DataManager._Instance.mapreb[j].MapId, DataManager._Instance.mapreb[j].NpcId, vector31, DataManager._Instance.mapreb[j].RotationX, DataManager._Instance.mapreb[j].RotationY, DataManager._Instance.mapreb[j].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, DataManager._Instance.mapreb[j].Id);
                            G2.name = DataManager._Instance.mapreb[j].Id.ToString();
                            
                            G2.transform.name = G2.name;
                            if (DataManager._Instance.mapreb[j].Id < 100)
                            {
                                G2.gameObject.transform.SetParent(UiManager._Instance.Broot.transform);
                            }
                            else if (DataManager._Instance.mapreb[j].Id < 300)
                            {
                                G2.gameObject.transform.SetParent(UiManager._Instance.Sroot.transform);
                                if (DataManager._Instance.mapreb[j].bookId > 0)
                                {
                                    G2.AddComponent<TipBuild>();
                                    G2.GetComponent<TipBuild>().id = DataManager._Instance.mapreb[j].bookId;
                                }
                            }
                            else
                            {
                                G2.gameObject.transform.SetParent(UiManager._Instance.Troot.transform);
                            }
                        }
                        else
                        {
                            // sy is cleared so the next mapreb row starts out as not found.
                            sy = false;
                        }
                    }
                }
                return;
            }
        }
    }
    /// <summary>
    /// For each inn row whose Id equals str, this collects every innway row whose Id equals that
    /// inn's OutWay. The first pass counts the points to size the array, and the second fills it in
    /// table order. An inn with OutWay 2 and three innway rows of Id 2 yields three points; no
    /// match yields an empty array.
    /// </summary>
    public static Vector3[] ShopNpcLeve(int str)
    {
        Vector3[] positions;
        int count = 0;
        int index = 0;
        for (int i = 0; i < DataManager._Instance.inn.Count; i++)
        {
            if (DataManager._Instance.inn[i].Id == str)
            {
                for (int j = 0; j < DataManager._Instance.innway.Count; j++)
                {
                    if (DataManager._Instance.innway[j].Id == DataManager._Instance.inn[i].OutWay)
                    {
                        count++;
                    }
                }
            }
        }
        positions = new Vector3[count];
        for (int i = 0; i < DataManager._Instance.inn.Count; i++)
        {
            if (DataManager._Instance.inn[i].Id == str)
            {
                for (int j = 0; j < DataManager._Instance.innway.Count; j++)
                {
                    if (DataManager._Instance.innway[j].Id == DataManager._Instance.inn[i].OutWay)
                    {
                        Vector3 way = new Vector3(DataManager._Instance.innway[j].WayX, DataManager._Instance.innway[j].WayY, DataManager._Instance.innway[j].WayZ);
                        positions[index] = way;
                        index++;
                    }
                }
            }
        }
        return positions;
    }
  
}
