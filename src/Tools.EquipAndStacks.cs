/*
 * Static helpers that move, swap, merge, split, remove and use stacked items held in slot lists:
 * the current account's AcctonProp and petGrid lists, the pack and pet lists in UiManager
 * playerdata, and the storage lists of buildings in PlayerArchitecture. Each stack records its
 * slot in a one-based Num or Number field. Move, swap and merge calls take zero-based slot indexes
 * and add one before matching, while remove, split and use calls take the stored one-based value
 * directly. The current account is the DataManager Curret AcctonData entry whose Id equals
 * AcctonDataId, and merges cap a stack at the prop table's MaxQTY plus the first archive's
 * MaxPile.
 */
using System;
using Newtonsoft.Json;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Sprites;
using System.Collections.Generic;

public partial class Tools : MonoBehaviour
{
    //         篮子中删除道具          //
    public static void CancelPlayer(int str)
    {
        // Removes the first stack in the current account's AcctonProp list whose stored Num equals
        // str. str is compared as the one-based slot value and gets no +1 adjustment. The account
        // is found by matching each AcctonData entry's Id against AcctonDataId.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count; j++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Num == str)
                    {
                        DataManager._Instance.Curret.AcctonData[i].AcctonProp.Remove(DataManager._Instance.Curret.AcctonData[i].AcctonProp[j]);
                        // Returning right after Remove stops the loop from running on over shifted
                        // indexes. If no account or slot matches, the list is left unchanged.
                        return;
                    }
                }

            }
        }
    }
    ///         内部移动宠物位置操作          //
    public static void InPetProp(int NumA, int NumB)
    {
        // Moves a pet stack from zero-based slot NumA to slot NumB by rewriting its one-based
        // Number, e.g. NumA 0 and NumB 4 turn Number 1 into 5. Only the first match moves, and
        // slot NumB is not checked for an existing pet, so callers must target a free slot or use
        // HanWeiPetProp to swap.
        for (int i = 0; i < UiManager._Instance.playerdata.petGrid.Count; i++)
        {
            if (UiManager._Instance.playerdata.petGrid[i].Number == NumA + 1)
            {
                UiManager._Instance.playerdata.petGrid[i].Number = NumB + 1;
                return;
            }
        }
    }

    //         内部移动仓库道具位置操作          //
    public static void InBoxProp(int NumA, int NumB, int BuildID)
    {
        // Applies the same renumbering as InPetProp to the storage list of one building; the debug
        // logs trace each stage of the search.
        UnityEngine.Debug.Log("检索建筑");
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            // A building qualifies only if its ID equals BuildID and its x, y and z exactly equal
            // the position of the parent transform of the player's PlayerMoveAi go object. This is
            // how two buildings with the same ID are told apart.
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == BuildID &&
              UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x &&
              UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y &&
              UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                UnityEngine.Debug.Log("找到建筑");
                for (int j = 0; j < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; j++)
                {
                    // NumA + 1 converts the zero-based slot index to the stored one-based Num.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[j].Num == NumA + 1)
                    {
                        UnityEngine.Debug.Log("找到物品");
                        UiManager._Instance.playerdata.PlayerArchitecture[i].prop[j].Num = NumB + 1;
                        return;
                    }
                }
                // Once the building is found, the search ends here even when no stack sits in slot
                // NumA, so no other building is tried.
                return;
            }
        }
    }
    //         内部合并（仓库道具）位置操作          //
    public static void HanWeiBoxProp(int NumA, int NumB, int BuildID)
    {
        // Swaps the slots of two storage stacks in the matched building. A and B hold the list
        // indexes of the stacks in slots NumA+1 and NumB+1, and stay -1 while not found.
        int A = -1, B = -1; ;
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == BuildID &&
                  UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x &&
                  UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y &&
                  UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                for (int j = 0; j < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; j++)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[j].Num == NumA + 1)
                    {
                        A = j;
                    }
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].prop[j].Num == NumB + 1)
                    {
                        B = j;
                    }
                    // Scanning stops as soon as both stacks are known. If NumA equals NumB, A and
                    // B point at the same entry and the exchange below leaves it unchanged.
                    if ((A >= 0) && (B >= 0))
                    {
                        break;
                    }
                }
                // An empty slot on either side aborts with a hint panel and no change. If no
                // building matches at all, the method returns silently with no hint.
                if ((A < 0) || (B < 0))
                {
                    HinPanel("合并道具不存在!");
                    return;
                }
                // Exchanging Num values swaps positions without reordering the list. For NumA 2
                // and NumB 5, the stack at Num 3 becomes Num 6 and the one at Num 6 becomes Num 3.
                UiManager._Instance.playerdata.PlayerArchitecture[i].prop[A].Num = NumB + 1;
                UiManager._Instance.playerdata.PlayerArchitecture[i].prop[B].Num = NumA + 1;

                return;
            }
        }
    }
    //         内部合并（宠物）位置操作          //
    public static void HanWeiPetProp(int NumA, int NumB)
    {
        // Swaps two slots in the pet grid of UiManager playerdata, using the same
        // find-both-then-exchange steps as HanWeiBoxProp.
        int A = -1, B = -1; ;
        for (int i = 0; i < UiManager._Instance.playerdata.petGrid.Count; i++)
        {

            if (UiManager._Instance.playerdata.petGrid[i].Number == NumA + 1)
            {
                A = i;
            }
            if (UiManager._Instance.playerdata.petGrid[i].Number == NumB + 1)
            {
                B = i;
            }
            if ((A >= 0) && (B >= 0))
            {
                break;
            }

        }
        // A missing stack in either slot shows a hint panel and changes nothing.
        if ((A < 0) || (B < 0))
        {
            HinPanel("合并道具不存在!");
            return;
        }
        // Exchanging Number values swaps the two pets' slots while their list order stays as it
        // was.
        UiManager._Instance.playerdata.petGrid[A].Number = NumB + 1;
        UiManager._Instance.playerdata.petGrid[B].Number = NumA + 1;
    }
    //         内部合并（背包）位置操作          //
    public static void HanWeiPackProp(int NumA, int NumB)
    {
        // Swaps two slots in the AcctonProp pack list of UiManager playerdata; the steps match
        // HanWeiPetProp.
        int A = -1, B = -1; ;
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {

            if (UiManager._Instance.playerdata.AcctonProp[i].Num == NumA + 1)
            {
                A = i;
            }
            if (UiManager._Instance.playerdata.AcctonProp[i].Num == NumB + 1)
            {
                B = i;
            }
            if ((A >= 0) && (B >= 0))
            {
                break;
            }

        }
        // Either slot being empty stops the swap before any Num is written, so one stack is never
        // left half-moved.
        if ((A < 0) || (B < 0))
        {
            HinPanel("合并道具不存在!");

            return;
        }
        // Both assignments use the original slot numbers, so for NumA 0 and NumB 3 the stacks at
        // Num 1 and Num 4 trade places.
        UiManager._Instance.playerdata.AcctonProp[A].Num = NumB + 1;
        UiManager._Instance.playerdata.AcctonProp[B].Num = NumA + 1;
    }
    //         合并宠物          //
    public static void MergePetProp(int NumA, int NumB)
    {
        // Merges the pet stack in slot NumA into the one in slot NumB within the current account's
        // petGrid. A and B are the list indexes of the two stacks, and C is the index of their row
        // in the DataManager prop table.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                int A = -1, B = -1, C = -1;
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; j++)
                {

                    if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Number == NumA + 1)
                    {
                        A = j;
                    }
                    if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Number == NumB + 1)
                    {
                        B = j;
                    }
                    if ((A >= 0) && (B >= 0))
                    {
                        break;
                    }

                }
                // Missing stacks abort with a hint panel before any quantity changes.
                if ((A < 0) || (B < 0))
                {
                    HinPanel("合并道具不存在!");
                    return;
                }
                // Only stacks holding the same item Id merge; differing Ids log an error and leave
                // both stacks unchanged.
                if (DataManager._Instance.Curret.AcctonData[i].petGrid[A].Id == DataManager._Instance.Curret.AcctonData[i].petGrid[B].Id)
                {

                    // The prop row supplies MaxQTY. MaxQTY plus the first archive's MaxPile from
                    // UiManager playerdata gives the stack cap used in every branch below.
                    for (int k = 0; k < DataManager._Instance.prop.Count; k++)
                    {
                        if (DataManager._Instance.Curret.AcctonData[i].petGrid[B].Id == DataManager._Instance.prop[k].Id)
                        {
                            C = k;
                            break;
                        }
                    }
                    if (C >= 0)
                    {
                        //上叠满
                        if ((DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity == DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile) ||
                             (DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity == DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile))
                        {

                            // When either stack is already at the cap, the quantities are swapped
                            // instead of added, so a full stack dragged onto a partial one trades
                            // counts. For example, with cap 20, A at 20 and B at 7 end as A 7 and
                            // B 20.
                            int Tem = DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity;
                            DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity = DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity;
                            DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity = Tem;
                            return;
                        }
                        //叠加不超过
                        if (DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile >= DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity + DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity)
                        {
                            // When the combined count fits under the cap, B takes the total and
                            // stack A is removed, e.g. cap 20 with A 5 and B 8 gives B 13 and no
                            // A. B is written before the removal, so later indexes shifting does
                            // not matter.
                            DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity = DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity + DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity;
                            DataManager._Instance.Curret.AcctonData[i].petGrid.Remove(DataManager._Instance.Curret.AcctonData[i].petGrid[A]);
                        }
                        //叠加超过
                        else
                        {
                            // When the combined count exceeds the cap, A keeps the overflow and B
                            // is filled to the cap, e.g. cap 20 with A 15 and B 10 gives A 5 and B
                            // 20. A must be written first because its overflow is computed from
                            // B's old quantity.
                            DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity = DataManager._Instance.Curret.AcctonData[i].petGrid[A].Quantity + DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity - (DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile);
                            DataManager._Instance.Curret.AcctonData[i].petGrid[B].Quantity = DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                        }
                    }
                    else
                    {
                        // The item Id has no row in the prop table, so no cap is known and both
                        // stacks stay as they were.
                        Debug.LogError("道具表中无此道具！");
                    }
                }
                else
                {
                    Debug.LogError("合并道具类型不相同!");
                }

                // Returns after handling the current account, whatever branch was taken.
                return;
            }
        }
    }
    //         合并仓库道具          //
    public static void MergeBoxProp(int NumA, int NumB, int BuildID)
    {
        // Merges storage stacks in the building picked by BuildID and the player object's parent
        // position, using the same cap rules as MergePetProp. The account scan only gates the
        // work, since the stacks come from UiManager playerdata PlayerArchitecture.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                int A = -1, B = -1, C = -1;
                for (int j = 0; j < UiManager._Instance.playerdata.PlayerArchitecture.Count; j++)
                {
                    // Building matching uses the same exact ID and x, y, z comparison as
                    // InBoxProp.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[j].ID == BuildID &&
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[j].x &&
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[j].y &&
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[j].z)
                    {
                        for (int k = 0; k < UiManager._Instance.playerdata.PlayerArchitecture[j].prop.Count; k++)
                        {

                            if (UiManager._Instance.playerdata.PlayerArchitecture[j].prop[k].Num == NumA + 1)
                            {
                                A = k;
                            }
                            if (UiManager._Instance.playerdata.PlayerArchitecture[j].prop[k].Num == NumB + 1)
                            {
                                B = k;
                            }
                            if ((A >= 0) && (B >= 0))
                            {
                                break;
                            }

                        }
                        // A missing stack in either slot shows the hint panel and leaves the
                        // storage untouched.
                        if ((A < 0) || (B < 0))
                        {
                            HinPanel("合并道具不存在!");
                            return;
                        }
                        // Stacks of different Ids are not merged; an error is logged instead.
                        if (UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Id == UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Id)
                        {
                            // The prop table row found here gives MaxQTY for the cap MaxQTY plus
                            // MaxPile.
                            for (int o = 0; o < DataManager._Instance.prop.Count; o++)
                            {
                                if (UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Id == DataManager._Instance.prop[o].Id)
                                {
                                    C = o;
                                    break;
                                }
                            }
                            if (C >= 0)
                            {
                                if ((UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity == DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile) ||
                            (UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity == DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile))
                                {
                                    // A stack already at the cap on either side makes the two
                                    // quantities trade places rather than add up.
                                    int Tem = UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity;
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity = UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity;
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity = Tem;
                                    return;
                                }
                                //结果仓库中数量不大于 堆叠上限
                                if (DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile >= UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity + UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity)
                                {
                                    // The total fits under the cap, so B holds it all and A is
                                    // removed from the building's list.
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity = UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity + UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity;
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].prop.Remove(UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A]);
                                }
                                else
                                {
                                    // Over the cap, A keeps the remainder, computed before B
                                    // changes, and B is set to the cap. For example, cap 30 with A
                                    // 25 and B 20 gives A 15 and B 30.
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity = UiManager._Instance.playerdata.PlayerArchitecture[j].prop[A].Quantity + UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity - (DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile);
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].prop[B].Quantity = DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                                }
                            }
                            else
                            {
                                // No prop row exists for this Id, so nothing is merged.
                                Debug.LogError("道具表中无此道具！");
                            }
                        }
                        else
                        {
                            Debug.LogError("合并道具类型不相同!");
                        }

                        // Returns after the first matching building. If none matches, the outer
                        // account loop finishes and the method ends without changing anything.
                        return;
                    }
                }
            }
        }
    }
    //         背包初始化物品位置操作          //
    public static void InProp(int NumA, int NumB)
    {
        // Moves a pack stack in UiManager playerdata AcctonProp from zero-based slot NumA to NumB
        // by rewriting its one-based Num. It follows the same first-match and free-target rules as
        // InPetProp.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Num == NumA + 1)
            {
                UiManager._Instance.playerdata.AcctonProp[i].Num = NumB + 1;
                return;
            }
        }
    }
    //         合并背包物品位置操作          //
    public static void MergeProp(int NumA, int NumB)
    {
        // Merges pack stacks in the current account's AcctonProp list, following MergePetProp step
        // for step with Num in place of Number.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                int A = -1, B = -1, C = -1;
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count; j++)
                {

                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Num == NumA + 1)
                    {
                        A = j;
                    }
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Num == NumB + 1)
                    {
                        B = j;
                    }
                    if ((A >= 0) && (B >= 0))
                    {
                        break;
                    }

                }
                // Either slot being empty shows a hint panel and returns before any change.
                if ((A < 0) || (B < 0))
                {
                    HinPanel("合并道具不存在!");
                    return;
                }
                // Stacks merge only when their item Ids are equal; otherwise an error is logged.
                if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Id == DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Id)
                {

                    // Finds the prop table row for the shared Id; its MaxQTY plus the first
                    // archive's MaxPile is the cap.
                    for (int k = 0; k < DataManager._Instance.prop.Count; k++)
                    {
                        if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Id == DataManager._Instance.prop[k].Id)
                        {
                            C = k;
                            break;
                        }
                    }
                    if (C >= 0)
                    {
                        //上叠满
                        if ((DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity == DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile) ||
                             (DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity == DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile))
                        {

                            // If either stack is full, the quantities are swapped, e.g. cap 10
                            // with A 3 and B 10 ends as A 10 and B 3.
                            int Tem = DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity = DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity = Tem;
                            return;
                        }
                        //叠加不超过
                        if (DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile >= DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity + DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity)
                        {
                            // A total at or under the cap goes entirely into B and stack A is
                            // removed, e.g. cap 10 with A 4 and B 6 gives B 10.
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity = DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity + DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp.Remove(DataManager._Instance.Curret.AcctonData[i].AcctonProp[A]);
                        }
                        //叠加超过
                        else
                        {
                            // Above the cap, A's remainder is computed from both old quantities
                            // before B is set to the cap, e.g. cap 10 with A 7 and B 6 gives A 3
                            // and B 10.
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity = DataManager._Instance.Curret.AcctonData[i].AcctonProp[A].Quantity + DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity - (DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile);
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[B].Quantity = DataManager._Instance.prop[C].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                        }
                    }
                    else
                    {
                        // Logged when the Id has no prop row; both stacks keep their counts.
                        Debug.LogError("道具表中无此道具！");
                    }
                }
                else
                {
                    Debug.LogError("合并道具类型不相同!");
                }

                // Returns after the current account is handled, whichever branch ran.
                return;
            }
        }
    }
    //         拆分（篮子物品）位置操作          //
    public static void ResolutionPlayer(int str, int Place)
    {
        // Splits the basket stack whose stored Num equals str, placing the new half at zero-based
        // slot Place, stored as Place + 1, in the current account's AcctonProp list.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count; j++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Num == str)
                    {
                        // A stack of 0 or 1 cannot be split, so it returns unchanged.
                        if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Quantity <= 1)
                        {
                            return;
                        }
                        // Even counts halve exactly: 8 leaves 4 in the old slot and puts 4 in the
                        // new one.
                        if (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Quantity % 2 == 0)
                        {
                            int A = DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Quantity / 2;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Quantity = A;
                            // The new stack copies only the Id and is appended to the list end.
                            // Its slot is not checked for an existing stack, so callers must pass
                            // a free Place.
                            AcctonProp InAcctonProp = new AcctonProp();
                            InAcctonProp.Id = DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Id;
                            InAcctonProp.Num = Place + 1;
                            InAcctonProp.Quantity = A;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp.Add(InAcctonProp);
                        }
                        else
                        {
                            // Odd counts give the extra unit to the old slot: 7 gives A 3, so the
                            // old stack keeps 4, the new one gets 3, and the total stays 7.
                            int A = (DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Quantity - 1) / 2;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Quantity = A + 1;
                            AcctonProp InAcctonProp = new AcctonProp();
                            InAcctonProp.Id = DataManager._Instance.Curret.AcctonData[i].AcctonProp[j].Id;
                            InAcctonProp.Num = Place + 1;
                            InAcctonProp.Quantity = A;
                            DataManager._Instance.Curret.AcctonData[i].AcctonProp.Add(InAcctonProp);
                        }

                        return;
                    }
                }
                // Returns once the current account is handled, even if no stack matched str.
                return;
            }
        }
    }
    //         拆分（背包宠物）栏位操作          //
    public static void ResolutionPet(int str, int Place)
    {
        // Splits the pet stack whose stored Number equals str into the current account's petGrid
        // at slot Place + 1, using the same halving rules as ResolutionPlayer.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; j++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Number == str)
                    {
                        // Stacks of 0 or 1 are left as they are.
                        if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity <= 1)
                        {
                            return;
                        }
                        // Even counts split evenly, e.g. 6 becomes 3 and 3.
                        if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity % 2 == 0)
                        {
                            int A = DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity / 2;
                            DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity = A;
                            PetGrid InPetGrid = new PetGrid();
                            InPetGrid.Id = DataManager._Instance.Curret.AcctonData[i].petGrid[j].Id;
                            InPetGrid.Number = Place + 1;
                            InPetGrid.Quantity = A;
                            DataManager._Instance.Curret.AcctonData[i].petGrid.Add(InPetGrid);
                        }
                        else
                        {
                            // Odd counts keep the larger half in place, e.g. 5 leaves 3 in the old
                            // slot and puts 2 in the new slot Place + 1.
                            int A = (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity - 1) / 2;
                            DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity = A + 1;
                            PetGrid InPetGrid = new PetGrid();
                            InPetGrid.Id = DataManager._Instance.Curret.AcctonData[i].petGrid[j].Id;
                            InPetGrid.Number = Place + 1;
                            InPetGrid.Quantity = A;
                            DataManager._Instance.Curret.AcctonData[i].petGrid.Add(InPetGrid);
                        }

                        return;
                    }
                }
                // Returns after the current account is scanned, whether or not a stack sat at str.
                return;
            }
        }
    }

    //         使用宠物物品（背包宠（物））          //
    public static int PlayerPetUse(int str, int MaxPetNum)
    {
        // Uses one item from the pet stack whose stored Number equals str in the current account
        // and returns a code. The codes are 0 when the stack was used up and removed, 1 when some
        // remain, -1 when pet slots are short, -2 when the Id has no prop row, -3 when no stack
        // sits at str, -4 when no account matches AcctonDataId, and -5 for an item Type with no
        // use.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; j++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Number == str)
                    {
                        // The first prop row with a matching Id decides the result, since every
                        // branch of the switch returns.
                        for (int k = 0; k < DataManager._Instance.prop.Count; k++)
                        {
                            if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Id == DataManager._Instance.prop[k].Id)
                            {
                                switch (DataManager._Instance.prop[k].Type)
                                {
                                    case 2:
                                        // Type 2 needs at least Vacancy free pet slots, counted as
                                        // MaxPetNum minus the current grid size. For example,
                                        // MaxPetNum 20 with 17 stacks allows a Vacancy up to 3.
                                        // The check runs before any drop or stat change.
                                        if (MaxPetNum - DataManager._Instance.Curret.AcctonData[i].petGrid.Count >= DataManager._Instance.prop[k].Vacancy)
                                        {
                                            // When DropId is 0 the drop step is skipped. Otherwise
                                            // every drop row with that Id is passed to DropOutTWO,
                                            // and each returned product is added through
                                            // PlayerGatherPet, followed by a panel Refresh.
                                            if (DataManager._Instance.prop[k].DropId != 0)
                                            {
                                                Debug.Log(DataManager._Instance.prop[k].DropId);
                                                for (int l = 0; l < DataManager._Instance.drop.Count; l++)
                                                {
                                                    if (DataManager._Instance.drop[l].Id == DataManager._Instance.prop[k].DropId)
                                                    {
                                                        Product A = DropOutTWO(l);
                                                        if (A == null)
                                                        {
                                                            Debug.LogError("掉落物品不存在！");
                                                        }
                                                        else
                                                        {
                                                            PlayerGatherPet(A.PropId, A.Amount);
                                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                        }

                                                    }
                                                }
                                            }

                                            // Hp is raised first but clamped only after the
                                            // level-up loop, because a level-up refills Hp to the
                                            // new MaxHp.
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp + DataManager._Instance.prop[k].Hp;
                                            // Experience is gained only while LV is below MaxLV.
                                            if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV < DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxLV)
                                            {
                                                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp + DataManager._Instance.prop[k].Exp;
                                                int NowExp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp - DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp;
                                                // Each pass spends MaxExp, adds a level, loads
                                                // MaxExp, MaxPlayerPower and MaxHp for the new level
                                                // from PlayerLvMaxExp, and refills Hp. For example,
                                                // Exp 80 plus 150 against MaxExp 100 leaves Exp 130
                                                // after one level, and the loop repeats only if 130
                                                // reaches the new MaxExp.
                                                while (NowExp >= 0)
                                                {
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp - DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV + 1;
                                                    Level TemLv = PlayerLvMaxExp(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV);
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = TemLv.Exp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = TemLv.Ep;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp = TemLv.Hp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = TemLv.Exp;
                                                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp;
                                                    // Reaching MaxLV zeroes Exp and forces NowExp
                                                    // negative to end the loop.
                                                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV >= DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxLV)
                                                    {
                                                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = 0;
                                                        NowExp = -1;
                                                    }
                                                    else
                                                    {
                                                        NowExp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp - DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp;
                                                    }
                                                }
                                            }

                                            // The prop row's Ep, Gold and Money are added to
                                            // PlayerPower, Gold and Crystal; only Hp and
                                            // PlayerPower are clamped to their maxima afterwards.
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower + DataManager._Instance.prop[k].Ep;
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Gold = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Gold + DataManager._Instance.prop[k].Gold;
                                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Crystal = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Crystal + DataManager._Instance.prop[k].Money;
                                            if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp > DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp)
                                            {
                                                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp;
                                            }
                                            if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower > DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower)
                                            {
                                                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower;
                                            }
                                            // The PlayerMoveAi Hp is copied from the first archive
                                            // in UiManager playerdata, not from the account entry
                                            // updated above.
                                            UiManager._Instance.player.gameObject.GetComponent<PlayerMoveAi>().Hp = UiManager._Instance.playerdata.AcctonArchive[0].Hp;
                                            // One unit is consumed only after all effects are
                                            // applied; an emptied stack is removed from the grid
                                            // and 0 is returned, otherwise 1.
                                            DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity = DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity - 1;
                                            if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity == 0)
                                            {
                                                DataManager._Instance.Curret.AcctonData[i].petGrid.Remove(DataManager._Instance.Curret.AcctonData[i].petGrid[j]);
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                return 0;
                                            }
                                            else
                                            {
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                return 1;
                                            }
                                        }
                                        else
                                        {
                                            // With too few free slots, a hint built from StrHin
                                            // texts 501 and 502 around the Vacancy count is shown
                                            // and nothing is consumed.
                                            HinPanel(StrHin(501) + DataManager._Instance.prop[k].Vacancy + StrHin(502));
                                            return -1;
                                        }
                                    case 3:
                                        // Type 3 consumes one unit and spawns the prop's CallNpcId
                                        // through GenerateTWO at the player's position, with no
                                        // vacancy check. When the stack empties it is removed and
                                        // the panel refreshed before the spawn; otherwise the
                                        // refresh comes after it.
                                        DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity = DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity - 1;
                                        if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity == 0)
                                        {
                                            DataManager._Instance.Curret.AcctonData[i].petGrid.Remove(DataManager._Instance.Curret.AcctonData[i].petGrid[j]);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            GenerateTWO(1, DataManager._Instance.prop[k].CallNpcId, UiManager._Instance.player.gameObject.transform.position, 0f, 160, 0f, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                                            return 0;
                                        }
                                        else
                                        {
                                            GenerateTWO(1, DataManager._Instance.prop[k].CallNpcId, UiManager._Instance.player.gameObject.transform.position, 0f, 160, 0f, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            return 1;
                                        }
                                    case 4:
                                        // Type 4 consumes one unit, saves the current account with
                                        // UpdateAccount, refreshes the panel and then calls
                                        // MapInto(7004), in that order for both the emptied and
                                        // the remaining case.
                                        DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity = DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity - 1;
                                        if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity == 0)
                                        {
                                            DataManager._Instance.Curret.AcctonData[i].petGrid.Remove(DataManager._Instance.Curret.AcctonData[i].petGrid[j]);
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
                                    default:
                                        // Any other Type shows the StrHin 503 hint and returns -5
                                        // without using the item.
                                        HinPanel(StrHin(503));
                                        return -5;
                                }
                            }
                        }
                        // Reached only when no prop row matched the stack's Id.
                        Debug.LogError("道具表中无此道具！");
                        return -2;
                    }
                }
                // Reached when the current account holds no pet stack at Number str.
                Debug.LogError("档案中无此道具！");
                return -3;
            }
        }
        // Reached when no AcctonData entry has an Id equal to AcctonDataId.
        Debug.LogError("无此档案！");
        return -4;
    }

}
