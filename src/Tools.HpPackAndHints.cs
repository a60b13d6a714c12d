/*
 * Static helpers on the partial Tools class that act on two shared singletons: UiManager._Instance
 * holds the live player data, player object and panels, and DataManager._Instance holds the lookup
 * tables (props, drops, language, convey, map, guide, item). The helpers show floating numbers and
 * tips, and move item stacks between the backpack list AcctonProp and the storage archives in
 * PlayerArchitecture using 1-based slot numbers. Others consume an item and apply its stat, level
 * and drop effects, teleport the player through the convey and map tables while advancing the
 * guide step, leave build mode, and deduct recipe ingredients. AcctonArchive[0] is the character
 * record that the stat, death and teleport code reads and writes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Diagnostics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// 扣血闪动
    /// </summary>
    /// <param name="HpNumber">数字</param>
    /// <param name="type">判断扣血是不是玩家</param>
    public static void SubtractHp(Vector3 posin, int HpNumber, int type)
    {
        // Spawns the SubtractHp prefab at the hit position. Its text is the damage number, or a
        // localized line when the number is not positive, and its colour depends on whose HP was
        // lost. SubtractHpMove is added last, once the text and position are set.
        GameObject go = Instantiate(Resources.Load("SubtractHp")) as GameObject;
        // Re-seeds Unity's global generator from the low 32 bits of the current tick count. This
        // restarts the shared sequence that every other caller of UnityEngine.Random draws from.
        UnityEngine.Random.InitState((int)DateTime.Now.Ticks);
        float x = UnityEngine.Random.Range(-0.25f, 0.25f);
        float z = UnityEngine.Random.Range(-0.25f, 0.25f);
        // Float Random.Range includes both ends, so the popup lands up to 0.25 units off in x and
        // z and always 3 units above the given point.
        go.transform.position = new Vector3(posin.x + x, posin.y + 3, posin.z + z);
        // Zero and negative amounts show the text of language id 53 instead of a number. For
        // example, HpNumber 0 gives StrHin(53), while HpNumber 12 gives "12".
        if (HpNumber > 0)
        {
            go.transform.Find("NameShow").GetComponent<Text>().text = HpNumber.ToString();
        }
        else
        {
            go.transform.Find("NameShow").GetComponent<Text>().text = StrHin(53);
        }
        // Type 0 gets yellow text and every other value gets red.
        if (type == 0)
        {
            go.transform.Find("NameShow").GetComponent<Text>().color = Color.yellow;
        }
        else
        {
            go.transform.Find("NameShow").GetComponent<Text>().color = Color.red;
        }
        go.AddComponent<SubtractHpMove>();
    }

    /// <summary>
    /// 死亡状态判断
    /// </summary>
    public static void Dieing()
    {
        // Acts only when the character record's Hp is zero or below. A positive Hp makes the call
        // a no-op.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Hp <= 0)
        {
            // When isplayerMount is 1, Ride is called before the death animation and the die
            // panel.
            if (UiManager._Instance.isplayerMount == 1)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Ride();
            }
            // The "Die" trigger goes to the Animator on the player's child named Body. Then the
            // main panel's Back runs, the die panel opens, and isWhetherAttack is cleared.
            UiManager._Instance.player.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Die");
            UiManager._Instance.MainPanelManager.MainPanelctrl.Back();
            UiManager._Instance.InitDiePanel();
            UiManager._Instance.isWhetherAttack = false;
        }
    }

    /// <summary>
    /// 获得玩家当前角色
    /// </summary>
    /// <returns></returns>
    public static Data PlayerCurretData()
    {
        // Linear search of the current account's AcctonData for the entry whose Id equals
        // AcctonDataId. The first match wins.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                return DataManager._Instance.Curret.AcctonData[i];
            }
        }
        // Null means no character entry matches the selected id, so callers must check the result.
        return null;
    }

    /// <summary>
    /// 拆分操作
    /// </summary>
    /// <param name="id">档案</param>
    public static void ResolutionPlayerTwo(int id, int str, int Place)
    {
        // Splits one stack inside the archive whose ID equals id. The stack is the first prop
        // whose item Id equals str, and the split-off half is added as a new entry whose slot Num
        // is Place + 1.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == id)
            {
                for (int t = 0; t < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; t++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Id == str)
                    {
                        // A stack of 0 or 1 can't be split, so the method returns with nothing
                        // changed.
                        if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity <= 1)
                        {
                            return;
                        }
                        else
                        {
                            // For an even quantity, both stacks get half. For example, 8 leaves 4
                            // in place and adds a new stack of 4.
                            if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity % 2 == 0)
                            {
                                int tempt = UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity / 2;
                                UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity = tempt;
                                AcctonProp bian = new AcctonProp();
                                bian.Id = UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Id;
                                // The new stack's slot is stored 1-based, one above the 0-based
                                // Place the caller passes.
                                bian.Num = Place + 1;
                                bian.Quantity = tempt;
                                UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Add(bian);
                                return;
                            }
                            else
                            {
                                // For an odd quantity, the original keeps the larger half. For
                                // example, 7 gives tempt = 3, so 4 stays in place and a new stack
                                // of 3 is added.
                                int tempt = (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity - 1) / 2;
                                UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity = tempt + 1;
                                AcctonProp bian = new AcctonProp();
                                bian.Id = UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Id;
                                bian.Num = Place + 1;
                                bian.Quantity = tempt;
                                UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Add(bian);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="id">档案</param>
    public static int PlayerUseTwo(int id, int str, int MaxPackNum)
    {

        //容量
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            // Uses one item from the slot whose Num equals str in archive id. The return code
            // reports the outcome: 1 means used with items left, 0 means the stack emptied and was
            // removed, -1 means too little free space, -2 means the item is missing from the prop
            // table, -3 means no such slot, and -4 means no such archive.
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == id)
            {
                for (int t = 0; t < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; t++)
                {
                    // The slot is matched by its slot number Num, not by item Id. This differs
                    // from ResolutionPlayerTwo.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Num == str)
                    {
                        for (int p = 0; p < DataManager._Instance.prop.Count; p++)
                        {
                            if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Id == DataManager._Instance.prop[p].Id)
                            {
                                // The free slot count must be strictly greater than the item's
                                // Vacancy. For example, MaxPackNum 20 with 15 stacks leaves 5
                                // free: Vacancy 3 passes, but Vacancy 5 fails and returns -1.
                                if ((MaxPackNum) - UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count > DataManager._Instance.prop[p].Vacancy)
                                {
                                    // A non-zero DropId grants loot first. Every drop row whose Id
                                    // matches is rolled through DropOutTWO, and each result's
                                    // PropId and Amount go to PlayerGatherTWO, followed by a main
                                    // panel refresh.
                                    if (DataManager._Instance.prop[p].DropId != 0)//掉落物
                                    {
                                        for (int ss = 0; ss < DataManager._Instance.drop.Count; ss++)
                                        {
                                            if (DataManager._Instance.drop[ss].Id == DataManager._Instance.prop[p].DropId)
                                            {
                                                // DropOutTWO takes the row's index in the drop
                                                // table, not its Id.
                                                Product temp = DropOutTWO(ss);
                                                if (temp == null)
                                                {
                                                    Debug.LogError("掉落物品不存在！");
                                                }
                                                else
                                                {
                                                    PlayerGatherTWO(temp.PropId, temp.Amount);
                                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                }
                                            }
                                        }
                                    }
                                    // Hp is added before any level-up. A level-up then overwrites
                                    // Hp with the new MaxHp, and the cap below applies last.
                                    UiManager._Instance.playerdata.AcctonArchive[0].Hp += DataManager._Instance.prop[p].Hp;//血量
                                    // Experience is only granted below MaxLV. At MaxLV the item's
                                    // Exp is ignored.
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                                    {
                                        UiManager._Instance.playerdata.AcctonArchive[0].Exp += DataManager._Instance.prop[p].Exp;
                                        int tempExp = UiManager._Instance.playerdata.AcctonArchive[0].Exp - UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;
                                        // Each pass spends MaxExp, raises LV by one, and loads
                                        // that level's MaxExp, MaxPlayerPower and MaxHp from
                                        // PlayerLvMaxExp, refilling Hp. For example, Exp 80 of 100
                                        // plus 50 gives 130: one level-up leaves Exp 30, and with
                                        // a new MaxExp of 150 the loop stops.
                                        while (tempExp >= 0)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].Exp -= UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;//经验
                                            UiManager._Instance.playerdata.AcctonArchive[0].LV++;
                                            Level levelTemp = PlayerLvMaxExp(UiManager._Instance.playerdata.AcctonArchive[0].LV);
                                            UiManager._Instance.playerdata.AcctonArchive[0].MaxExp = levelTemp.Exp;
                                            UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower = levelTemp.Ep;
                                            UiManager._Instance.playerdata.AcctonArchive[0].MaxHp = levelTemp.Hp;
                                            UiManager._Instance.playerdata.AcctonArchive[0].MaxExp = levelTemp.Exp;
                                            UiManager._Instance.playerdata.AcctonArchive[0].Hp = UiManager._Instance.playerdata.AcctonArchive[0].MaxHp;
                                            // Reaching MaxLV zeroes Exp and forces tempExp
                                            // negative, so leftover experience is discarded and
                                            // the loop ends.
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].LV >= UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                                            {
                                                tempExp = -1;
                                                UiManager._Instance.playerdata.AcctonArchive[0].Exp = 0;
                                            }
                                            else
                                            {
                                                tempExp = UiManager._Instance.playerdata.AcctonArchive[0].Exp - UiManager._Instance.playerdata.AcctonArchive[0].MaxExp;
                                            }
                                        }
                                    }
                                    // Power, gold and crystal are added after the level-up, so
                                    // power is clamped against the new MaxPlayerPower.
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower += DataManager._Instance.prop[p].Ep;//体力
                                    UiManager._Instance.playerdata.AcctonArchive[0].Gold += DataManager._Instance.prop[p].Gold;//金币
                                    UiManager._Instance.playerdata.AcctonArchive[0].Crystal += DataManager._Instance.prop[p].Money;//水晶
                                    // Hp and PlayerPower are capped at their maxima, but no lower
                                    // bound is applied here.
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].Hp > UiManager._Instance.playerdata.AcctonArchive[0].MaxHp)
                                    {
                                        UiManager._Instance.playerdata.AcctonArchive[0].Hp = UiManager._Instance.playerdata.AcctonArchive[0].MaxHp;
                                    }
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower > UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower)
                                    {
                                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
                                    }
                                    // One use always costs exactly one item. When the quantity
                                    // hits 0, the entry is removed from the list and the method
                                    // returns 0.
                                    UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity -= 1;//玩家档案数量
                                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity == 0)
                                    {
                                        UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Remove(UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t]);
                                        return 0;
                                    }
                                    return 1;
                                }
                                else
                                {
                                    // Too little space shows a tip built from language ids 501 and
                                    // 502 around the item's Vacancy value, and nothing is
                                    // consumed.
                                    HinPanel(StrHin(501) + DataManager._Instance.prop[p].Vacancy + StrHin(502));
                                    return -1;
                                }
                            }
                        }
                        // Reached when the slot was found but its item Id is absent from the prop
                        // table.
                        Debug.LogError("道具表中无此道具！");
                        return -2;
                    }
                }
                // Reached when the archive exists but no prop in it has Num equal to str.
                Debug.LogError("档案中无此道具！");
                return -3;
            }
        }
        Debug.LogError("无此档案！");
        return -4;
    }

    /// <summary>
    /// 取消操作
    /// </summary>
    /// <param name="id">档案</param>
    public static void CancelPlayerTwo(int id, int str)
    {
        // Removes the first prop whose slot Num equals str from the archive whose ID equals id.
        // When nothing matches, the call does nothing.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == id)
            {
                for (int t = 0; t < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; t++)
                {
                    // Only the first match is removed, because the method returns right after it.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Num == str)
                    {
                        UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Remove(UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t]);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 玩家死亡后在包裹中随机清理道具
    /// </summary>
    public static void PlayerDie()
    {
        // Seeds the global generator from the tick count, as SubtractHp does, then walks the
        // backpack list AcctonProp.
        UnityEngine.Random.InitState((int)DateTime.Now.Ticks);
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            // Integer Random.Range excludes its upper end, so it yields -5 to 4, and each stack is
            // removed with a 4 in 10 chance.
            if (UnityEngine.Random.Range(-5, 5) > 0)
            {
                UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[i]);
                // Stepping the index back keeps the loop on the element that shifted into the
                // removed position, so no stack is skipped.
                i--;
            }
        }
    }

    /// <summary>
    /// 背包脱卸逻辑
    /// </summary>
    /// <param name="str">格子数</param>
    /// <param name="number">在仓库的格子数</param>
    public static void PlayerGridPakc(int str, int number)
    {
        // Moves a backpack stack into the storage archive whose ID equals the box panel's str.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            // Backpack Num values are 1-based and str is 0-based. For example, str 0 matches the
            // stack with Num 1.
            if (UiManager._Instance.playerdata.AcctonProp[i].Num - 1 == str)
            {
                for (int t = 0; t < UiManager._Instance.playerdata.PlayerArchitecture.Count; t++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[t].ID == UiManager._Instance.BoxPanelManager.BoxPanelctrl.str)
                    {
                        AcctonProp temp1 = new AcctonProp();
                        temp1.Id = UiManager._Instance.playerdata.AcctonProp[i].Id;
                        temp1.Quantity = UiManager._Instance.playerdata.AcctonProp[i].Quantity;
                        // The copy keeps the item Id and Quantity, but takes the storage slot
                        // number given by the caller.
                        temp1.Num = number;
                        UiManager._Instance.playerdata.PlayerArchitecture[t].prop.Add(temp1);
                        UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 仓库装配逻辑
    /// </summary>
    /// <param name="str">格子数</param>
    /// <param name="number">在背包的格子数</param>
    public static void PlayerGridPakcTwo(int str, int number)
    {
        // Does the reverse of PlayerGridPakc: copies a stack from the open storage archive into
        // the backpack list with slot number number, then removes it from the archive.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == UiManager._Instance.BoxPanelManager.BoxPanelctrl.str)
            {
                for (int t = 0; t < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; t++)
                {
                    // Same 1-based against 0-based slot match as PlayerGridPakc, applied to the
                    // archive's props.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Num - 1 == str)
                    {
                        AcctonProp temp1 = new AcctonProp();
                        temp1.Id = UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Id;
                        temp1.Quantity = UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t].Quantity;
                        temp1.Num = number;
                        UiManager._Instance.playerdata.AcctonProp.Add(temp1);
                        UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Remove(UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t]);
                    }
                }
            }
        }
    }

    public static bool Grid()
    {
        // Returns true when any slot under the box panel's Content has no child object, meaning at
        // least one storage cell is empty. An empty Content returns false.
        for (int i = 0; i < UiManager._Instance.BoxPanelManager.BoxPanelview.Content.transform.childCount; i++)
        {
            if (UiManager._Instance.BoxPanelManager.BoxPanelview.Content.transform.GetChild(i).transform.childCount < 1)
            {

                return true;
            }
        }
        return false;
    }

    public static bool Pack()
    {
        // Same empty-cell test as Grid, applied to the backpack panel's Content.
        for (int i = 0; i < UiManager._Instance.PackPanelManager.PackPanelview.Content.transform.childCount; i++)
        {
            if (UiManager._Instance.PackPanelManager.PackPanelview.Content.transform.GetChild(i).transform.childCount < 1)
            {

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 玩家当前存在道具数量
    /// </summary>
    /// <param name="PropId"></param>
    /// <returns></returns>
    public static int NowPropNum(int PropId)
    {
        int sum = 0;
        // Totals the quantities of every backpack stack with this item Id. Storage archives are
        // not counted, and 0 means none are held.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == PropId)
            {
                sum += UiManager._Instance.playerdata.AcctonProp[i].Quantity;
            }
        }
        return sum;
    }

    /// <summary>
    /// 道具查看界面
    /// </summary>
    public static void ShowProp(int PropId)
    {
        // The panel is created first so the controller that Refresh is called on exists.
        UiManager._Instance.InitPropShowPanel();
        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Refresh(PropId);
    }

    /// <summary>
    /// 显示小信息
    /// </summary>
    /// <param name="str"></param>
    public static void HinPropPanel(string str)
    {
        // Each call instantiates a new GainPanel under the canvas with the given text.
        GameObject go = Instantiate(Resources.Load("GainPanel"), UiManager._Instance.Canvas.transform) as GameObject;
        go.transform.Find("Bg/Text").GetComponent<Text>().text = str;
        int x = UnityEngine.Random.Range(200, 400);
        // The shared Gain counter raises the vertical band so consecutive popups stack. Integer
        // Range excludes the top, so Gain 1 gives y in 140 to 179 and Gain 4 gives y in 260 to
        // 419.
        int y = UnityEngine.Random.Range(40 * Gain + 100, 80 * Gain + 100);
        go.transform.localPosition = new Vector3(x, y, 0);
        // Gain cycles 1, 2, 3, 4, then back to 1. A value above 3 is reset after use, so four
        // popups climb before the band restarts.
        if (Gain > 3)
        {
            Gain = 1;
        }
        else
        {
            Gain++;
        }
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    /// <param name="str"></param>
    public static void HinPanel(string str)
    {
        // Only one tip object, Ts, is ever used. A hidden tip is filled, activated, and has its
        // NewsTips component enabled with BTC set to 1.5.
        if (!UiManager._Instance.Ts.gameObject.activeSelf)
        {
            UiManager._Instance.TsTe.text = str;
            UiManager._Instance.Ts.gameObject.SetActive(true);
            UiManager._Instance.Ts.transform.GetComponent<NewsTips>().enabled = true;
            UiManager._Instance.Ts.transform.GetComponent<NewsTips>().BTC = 1.5f;
        }
        else
        {
            // When the tip is already showing, BTC is reset to 1.5 and only the text is replaced,
            // so no second tip is created.
            UiManager._Instance.Ts.transform.GetComponent<NewsTips>().BTC = 1.5f;
            UiManager._Instance.TsTe.text = str;
        }
    }

    /// <summary>
    /// 显示掉金币信息
    /// </summary>
    /// <param name="str"></param>
    public static void HinGoldPanel(string str)
    {
        // The popup is placed 80 units above the player's position as converted by the main
        // camera's WorldToScreenPoint.
        GameObject go = Instantiate(Resources.Load("NewsExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
        go.transform.Find("Bg/Text").GetComponent<Text>().text = str;
        // Requires a camera tagged MainCamera, since Camera.main is used for the conversion.
        Vector2 head_target_pos = Camera.main.WorldToScreenPoint(UiManager._Instance.player.gameObject.transform.position);
        go.transform.position = new Vector3(head_target_pos.x, head_target_pos.y + 80, 0);
    }


    /// <summary>
    /// 显示经验信息
    /// </summary>
    /// <param name="str"></param>
    public static void HinExpPanel(string str)
    {
        GameObject go = Instantiate(Resources.Load("NewsExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
        go.transform.Find("Bg/Text").GetComponent<Text>().text = str;
        Vector2 head_target_pos = Camera.main.WorldToScreenPoint(UiManager._Instance.player.gameObject.transform.position);
        go.transform.position = new Vector3(head_target_pos.x, head_target_pos.y + 80, 0);
    }

    /// <summary>
    /// 显示技能经验信息
    /// </summary>
    /// <param name="str"></param>
    public static void HinStudyExpPanel(string str)
    {
        GameObject go = Instantiate(Resources.Load("NewsExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
        go.transform.Find("Bg/Text").GetComponent<Text>().text = str;
        // Same popup as HinExpPanel, but the text is tinted blue (0, 0.6, 1).
        go.transform.Find("Bg/Text").GetComponent<Text>().color = new Color(0, 0.6f, 1);
        Vector2 head_target_pos = Camera.main.WorldToScreenPoint(UiManager._Instance.player.gameObject.transform.position);
        go.transform.position = new Vector3(head_target_pos.x, head_target_pos.y + 80, 0);
    }

    /// <summary>
    /// 显示NPC说话信息
    /// </summary>
    /// <param name="Speak"></param>
    public static void HinSpeakPanel(GameObject Parent, int Speak)
    {
        // A null parent makes the call a no-op.
        if (Parent == null)
        {
            return;
        }
        // Any earlier bubble named ND is destroyed first. Unity's Destroy is deferred to the end
        // of the frame, so the child count and indices stay valid during this loop.
        for (int i = 0; i < Parent.transform.childCount; i++)
        {
            if (Parent.transform.GetChild(i).name == "ND")
            {
                Destroy(Parent.transform.GetChild(i).gameObject);
            }
        }
        GameObject go = Instantiate(Resources.Load("UPCanvas") as GameObject, Parent.transform);
        // The new bubble is named ND so the next call on this parent finds and replaces it.
        go.name = "ND";
        go.transform.name = "ND";
        // Placed 1.5 units above the parent and rotated to match the main camera. UPCanvasRota is
        // attached at the end.
        go.transform.position = new Vector3(Parent.transform.position.x, Parent.transform.position.y + 1.5f, Parent.transform.position.z);
        go.transform.rotation = Camera.main.transform.rotation;
        go.transform.Find("NBack").gameObject.SetActive(true);
        // The language list is indexed here by position, not by Id as in StrHin, so Speak must be
        // a valid list index.
        go.transform.Find("NBack/NameShow").GetComponent<Text>().text = DataManager._Instance.language[Speak].StrShow;
        go.transform.Find("DBack").gameObject.SetActive(false);
        go.AddComponent<UPCanvasRota>();
    }

    /// <summary>
    /// 对应ID語言
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string StrHin(int str)
    {
        // Linear search of the language table by Id. The first match's StrShow is returned.
        for (int i = 0; i < DataManager._Instance.language.Count; i++)
        {
            if (DataManager._Instance.language[i].Id == str)
            {
                return DataManager._Instance.language[i].StrShow;
            }
        }
        // An unknown id returns the literal string "404" rather than null, so the caller always
        // gets text to display.
        return "404";
    }

    /// <summary>
    /// 传送
    /// </summary>
    public static void MapInto(int NpcID)
    {
        // onMet and toMID are cleared at the start, even if the teleport later stops early.
        UiManager._Instance.playerdata.AcctonArchive[0].onMet = 0;
        UiManager._Instance.playerdata.AcctonArchive[0].toMID = 0;
        for (int i = 0; i < DataManager._Instance.convey.Count; i++)
        {
            if (DataManager._Instance.convey[i].NpcId == NpcID)
            {
                // The first convey row for this NPC decides the outcome. An AreaO of "No" shows
                // tip 661 and stops the teleport.
                if (DataManager._Instance.convey[i].AreaO == "No")
                {
                    HinPanel(StrHin(661));
                    return;
                }
                // Rebate is set to 1 before the map lookup, so it is already set even if no map
                // row matches.
                UiManager._Instance.Rebate = 1;
                for (int t = 0; t < DataManager._Instance.map.Count; t++)
                {
                    if (DataManager._Instance.map[t].Id == DataManager._Instance.convey[i].MapId)
                    {
                        // StorageLocation runs before the stored place changes to the destination.
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().StorageLocation();
                        Vector3 m_vector = new Vector3(DataManager._Instance.convey[i].PosX, DataManager._Instance.convey[i].PosY, DataManager._Instance.convey[i].PosZ);
                        // The destination is saved to the character record in both branches,
                        // before the scene check.
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = m_vector.x;
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = m_vector.y;
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = m_vector.z;
                        // If the target map's scene is already loaded, the player is moved
                        // directly and the account is saved without a load.
                        if (DataManager._Instance.map[t].MapRes == SceneManager.GetActiveScene().name)
                        {
                            UiManager._Instance.player.transform.position = m_vector;
                            UpdateAccount(DataManager._Instance.Curret);
                            return;
                        }
                        else
                        {
                            UiManager._Instance.Rebate = 1;
                            // Only the guide row for the current GuideId is checked. A type 14
                            // step whose ObjId is this map completes at once: GuidePar resets,
                            // TDGAMission gets OnCompleted, GuideId advances, and OnBegin is sent.
                            for (int T1 = 0; T1 < DataManager._Instance.guide.Count; T1++)
                            {
                                if (DataManager._Instance.guide[T1].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[T1].Type == 14 && DataManager._Instance.map[t].Id == DataManager._Instance.guide[T1].ObjId)
                                    {
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                    }
                                    break;
                                }
                            }
                            // The account is saved before InitLoadpanl starts loading the new
                            // scene by its MapRes name.
                            UpdateAccount(DataManager._Instance.Curret);
                            UiManager._Instance.InitLoadpanl(DataManager._Instance.map[t].MapRes);
                        }
                        return;
                    }
                }
                // A matching convey row with no matching map ends the search without moving the
                // player.
                return;
            }
        }
    }

    /// <summary>
    /// 传送传送门
    /// </summary>
    /// <param name="conveyID"></param>
    public static void MapCnto(int conveyID)
    {
        // Same flow as MapInto, but the convey row is matched by its own Id and onMet and toMID
        // are left unchanged.
        for (int i = 0; i < DataManager._Instance.convey.Count; i++)
        {
            if (DataManager._Instance.convey[i].Id == conveyID)
            {
                if (DataManager._Instance.convey[i].AreaO == "No")
                {
                    HinPanel(StrHin(661));
                    return;
                }
                UiManager._Instance.Rebate = 1;
                for (int t = 0; t < DataManager._Instance.map.Count; t++)
                {
                    if (DataManager._Instance.map[t].Id == DataManager._Instance.convey[i].MapId)
                    {
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().StorageLocation();
                        Vector3 m_vector = new Vector3(DataManager._Instance.convey[i].PosX, DataManager._Instance.convey[i].PosY, DataManager._Instance.convey[i].PosZ);
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = m_vector.x;
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = m_vector.y;
                        UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = m_vector.z;
                        if (DataManager._Instance.map[t].MapRes == SceneManager.GetActiveScene().name)
                        {
                            UiManager._Instance.player.transform.position = m_vector;
                            UpdateAccount(DataManager._Instance.Curret);
                            return;
                        }
                        else
                        {
                            UiManager._Instance.Rebate = 1;
                            for (int T1 = 0; T1 < DataManager._Instance.guide.Count; T1++)
                            {
                                if (DataManager._Instance.guide[T1].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[T1].Type == 14 && DataManager._Instance.map[t].Id == DataManager._Instance.guide[T1].ObjId)
                                    {
                                        // Here a type 14 step counts arrivals instead of finishing
                                        // at once. With Par 3, the third teleport to that map
                                        // resets GuidePar and advances GuideId, and no TDGAMission
                                        // events are sent.
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                        if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[T1].Par)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                        }
                                    }
                                    break;
                                }
                            }
                            UpdateAccount(DataManager._Instance.Curret);
                            UiManager._Instance.InitLoadpanl(DataManager._Instance.map[t].MapRes);
                        }
                        return;
                    }
                }
                return;
            }
        }
    }

    /// <summary>
    /// 指定传送
    /// </summary>
    /// <param name="Name"></param>
    public static void MapShift(string Name)
    {
        // Teleports to the convey row whose AreaO equals Name. No "No" check and no
        // StorageLocation call are made here.
        for (int i = 0; i < DataManager._Instance.convey.Count; i++)
        {
            // The place is saved as soon as the name matches. If that row's MapId has no map, the
            // loop goes on to later rows with the same AreaO.
            if (Name == DataManager._Instance.convey[i].AreaO)
            {
                Vector3 m_vector = new Vector3(DataManager._Instance.convey[i].PosX, DataManager._Instance.convey[i].PosY, DataManager._Instance.convey[i].PosZ);
                UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = m_vector.x;
                UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = m_vector.y;
                UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = m_vector.z;
                for (int t = 0; t < DataManager._Instance.map.Count; t++)
                {
                    if (DataManager._Instance.map[t].Id == DataManager._Instance.convey[i].MapId)
                    {
                        // Same-scene targets are moved to directly, as in MapInto.
                        if (DataManager._Instance.map[t].MapRes == SceneManager.GetActiveScene().name)
                        {
                            UiManager._Instance.player.transform.position = m_vector;
                            UpdateAccount(DataManager._Instance.Curret);
                            return;
                        }
                        else
                        {
                            UiManager._Instance.Rebate = 1;

                            // On a scene change, LetterGo runs when LV is above 10, or otherwise
                            // when any archive has ID 4417, and at most once per call.
                            if (UiManager._Instance.playerdata.AcctonArchive[0].LV > 10)
                            {
                                Debug.Log("发信");
                                DataManager._Instance.LetterGo();
                            }
                            else
                            {
                                for (int T1q = 0; T1q < UiManager._Instance.playerdata.PlayerArchitecture.Count; T1q++)
                                {
                                    if (UiManager._Instance.playerdata.PlayerArchitecture[T1q].ID == 4417)
                                    {
                                        DataManager._Instance.LetterGo();
                                        break;
                                    }
                                }
                            }

                            UiManager._Instance.Rebate = 1;
                            // The guide step is completed as in MapInto, with DiaryR also called
                            // on the main panel after the new step begins.
                            for (int T1 = 0; T1 < DataManager._Instance.guide.Count; T1++)
                            {
                                if (DataManager._Instance.guide[T1].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                {
                                    if (DataManager._Instance.guide[T1].Type == 14 && DataManager._Instance.map[t].Id == DataManager._Instance.guide[T1].ObjId)
                                    {
                                        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                    }
                                    break;
                                }
                            }
                            UpdateAccount(DataManager._Instance.Curret);
                            UiManager._Instance.InitLoadpanl(DataManager._Instance.map[t].MapRes);
                        }
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 退出建造模式
    /// </summary>
    public static void BuilBtnBack()
    {
        // Exits build mode: the build buttons are reset through BtnFalse and the main camera's
        // ScaleAndMove has istrue cleared.
        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = false;
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
        if (UiManager._Instance.OptForObject != null)
        {
            // Before the selected object's ObjectControlManager is discarded, its go is handed to
            // the main panel's Temp, its Building mesh is hidden, it loses target status, and
            // MaterColorEntity runs on it.
            UiManager._Instance.MainPanelManager.MainPanelctrl.Temp = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().go;
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = false;
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
            MaterColorEntity(UiManager._Instance.OptForObject);
            // An unpaid preview (BuilInt 1) is destroyed with its parent; a placed building goes
            // back where it was saved. The reference is then cleared so a later call skips this block.
            if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilInt == 1)
            {
                Destroy(UiManager._Instance.OptForObject.transform.parent.gameObject);
            }
            else
            {
                UiManager._Instance.OptForObject.transform.parent.transform.localPosition = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos;
            }
            UiManager._Instance.OptForObject = null;
        }

        // A pending object in AtPresentObj is removed together with its parent.
        if (UiManager._Instance.AtPresentObj != null)
        {
            Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
        }
    }

    /// <summary>
    /// 扣除道具 *必须，独用
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool PlayerDeduct(int str)
    {
        // Finds the first item row whose ObjectId equals str. Its six ingredient pairs (A to F)
        // are checked with PlayerPackMackNumber, and only if every check passes are all six
        // deducted with PlayerCosProp.
        for (int T1 = 0; T1 < DataManager._Instance.item.Count; T1++)
        {
            // The && chain stops at the first failed check, and no deduction happens before all
            // six checks pass.
            if (DataManager._Instance.item[T1].ObjectId == str)
            {
                //判断
                if (PlayerPackMackNumber(DataManager._Instance.item[T1].PropAId, DataManager._Instance.item[T1].PropAQTY) &&
                    PlayerPackMackNumber(DataManager._Instance.item[T1].PropBId, DataManager._Instance.item[T1].PropBQTY) &&
                    PlayerPackMackNumber(DataManager._Instance.item[T1].PropCId, DataManager._Instance.item[T1].PropCQTY) &&
                    PlayerPackMackNumber(DataManager._Instance.item[T1].PropDId, DataManager._Instance.item[T1].PropDQTY) &&
                    PlayerPackMackNumber(DataManager._Instance.item[T1].PropEId, DataManager._Instance.item[T1].PropEQTY) &&
                    PlayerPackMackNumber(DataManager._Instance.item[T1].PropFId, DataManager._Instance.item[T1].PropFQTY)
                    )
                {
                    //扣除
                    PlayerCosProp(DataManager._Instance.item[T1].PropAId, DataManager._Instance.item[T1].PropAQTY);
                    PlayerCosProp(DataManager._Instance.item[T1].PropBId, DataManager._Instance.item[T1].PropBQTY);
                    PlayerCosProp(DataManager._Instance.item[T1].PropCId, DataManager._Instance.item[T1].PropCQTY);
                    PlayerCosProp(DataManager._Instance.item[T1].PropDId, DataManager._Instance.item[T1].PropDQTY);
                    PlayerCosProp(DataManager._Instance.item[T1].PropEId, DataManager._Instance.item[T1].PropEQTY);
                    PlayerCosProp(DataManager._Instance.item[T1].PropFId, DataManager._Instance.item[T1].PropFQTY);
                    // True only after all six deductions have run.
                    return true;
                }
                else
                {
                    // A failed check returns false with nothing deducted.
                    return false;
                }
            }
        }
        // False also when no item row has this ObjectId.
        return false;
    }
}
