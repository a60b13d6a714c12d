/*
 * Lists an account's save slots, keeps the picked slot in two shared fields, and starts play from
 * it. Refresh clears the view's Content and adds one ArchiveItem per AcctonData entry, tinting red
 * the one whose Id equals str. StarGame and StarGameSence branch on type: -1 shows hint 632 and
 * stops, 0 turns an empty slot into a new save with one record per row of DataManager's tables and
 * writes "Accout.txt", and any other value (StarGame only) loads a saved slot after topping up
 * seven record lists from the tables. Init fills ArchivePanelmanager, which every other method
 * except Back reads through.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Newtonsoft.Json;
using GameCore;


/// <summary>
/// Holds no slot data of its own: every slot read or written is an entry in
/// DataManager._Instance.Curret.AcctonData, found by matching its Id to str.
/// </summary>
public class ArchivePanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Gives access to the view (the ArchiveItem prefab and the Content parent) and back to a
    /// controller through ArchivePanelctrl; the start methods read str through that path, so it
    /// reaches this instance's str only if the manager points back here.
    /// </summary>
    public ArchivePanelManager ArchivePanelmanager;

    //用于保存存档信息
    public string Name;
    /// <summary>
    /// Takes the manager from this GameObject; GetComponent returns null when there is none, and
    /// the later reads of ArchivePanelmanager would then throw.
    /// </summary>
    public void Init()
    {
        ArchivePanelmanager = gameObject.GetComponent<ArchivePanelManager>();
    }

    //返回一级ui
    public void Back()
    {
        gameObject.SetActive(false);
        // The pick is dropped, so the next sign-in starts with no slot picked.
        type = -1;
        str = -1;
      // Hands control back to the register panel once this panel is hidden and the pick is
      // cleared.
      UiManager._Instance.InitRegisterPanel();
    }

    /// <summary>
    /// Picked slot's Type as Refresh copies it onto each ArchiveItem: -1 means nothing picked, 0 an
    /// unused slot, any other value a slot in use.
    /// </summary>
    public int type=-1;
    /// <summary>
    /// Id of the picked AcctonData entry; -1 matches no entry unless one has Id -1, so Refresh then
    /// tints no item red.
    /// </summary>
    public int str=-1;
    /// <summary>
    /// Starts play from the picked slot, either building a fresh save (type 0) or bringing an
    /// existing one up to date with the current tables before loading its scene.
    /// </summary>
    public void StarGame()
    {
 

        // With nothing picked, the player sees hint 632 and the panel stays open.
        if (type == -1)
        {
            Tools.HinPanel(Tools.StrHin(632));
            return;
        }
        // The panel is hidden before the search, so if no entry has Id equal to str it just closes
        // and nothing is built, saved or loaded.
        if (type == 0)
        {
            gameObject.SetActive(false);

            // Linear search by Id; the break at the end of the match stops at the first entry with
            // that Id.
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.str)
                {
                    // Type 1 marks the slot used: Refresh then shows its DaName instead of text 2,
                    // and the next start takes the load branch.
                    DataManager._Instance.Curret.AcctonData[i].Type = 1;
                    // AcctonDataId records which entry is now being played.
                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;

                    //给存档角色进行初始化操作
                    Archive archive = new Archive(DataManager._Instance.Curret.AcctonData[i].DaName, 100, 100, 100, 0.5f, 1.6f, 0.5f, 500);

                    //等级1 5
                    //具体等级加成数据再通过自己的等级数据来加上去/
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive.Add(archive);
                    // Index 0 is read below, which is the archive just added only when
                    // AcctonArchive was empty before the Add.
                    for (int j = 0; j < DataManager._Instance.level.Count; j++)
                    {
                        // The first level row whose Lv equals the archive's LV sets max and
                        // current Hp and power and Attack, and zeroes Exp; with no matching row
                        // the constructor's values stay.
                        if (DataManager._Instance.level[j].Lv == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = 0;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = DataManager._Instance.level[j].Exp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = DataManager._Instance.level[j].Ep;

                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.level[j].Ep;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Attack = DataManager._Instance.level[j].Att;
                            break;
                        }
                    }

                    //武器数据
                    for (int j = 0; j < DataManager._Instance.tool.Count; j++)
                    {
                        // One per tool row, at the row's State as its level, as UpdatePanelCtrl.StarGame
                        // makes them: the Science panel reads them by the row's index.
                        AcctonTool ac = new AcctonTool();
                        ac.Id = DataManager._Instance.tool[j].Id;
                        ac.Lv = DataManager._Instance.tool[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(ac);

                    }


                    //武器数据
                    for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                    {
                        // Every weapon starts at Lv 1 with the table row's State.
                        AcctonWeapon ac = new AcctonWeapon();
                        ac.Id = DataManager._Instance.weapon[j].Id;
                        ac.Lv = 1;
                        ac.State = DataManager._Instance.weapon[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonWeapon.Add(ac);
                    }
                    //车
                    for (int j = 0; j < DataManager._Instance.car.Count; j++)
                    {
                        // Cars get only Id and the row's State; no level is set.
                        AcctonCar ac = new AcctonCar();
                        ac.Id = DataManager._Instance.car[j].Id;

                        ac.State = DataManager._Instance.car[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonCar.Add(ac);
                    }
                    //套装
                    for (int j = 0; j < DataManager._Instance.suit.Count; j++)
                    {
                        // Suits start at Lv 1 with the row's State.
                        AcctonSuit Astrive = new AcctonSuit();
                        Astrive.Id = DataManager._Instance.suit[j].Id;
                        Astrive.Lv = 1;
                        Astrive.State = DataManager._Instance.suit[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonSuit.Add(Astrive);
                    }
                    //材质
                    for (int j = 0; j < DataManager._Instance.back.Count; j++)
                    {
                        // Back entries start at Lv 1 with the row's State.
                        AcctonBack Astrive = new AcctonBack();
                        Astrive.Id = DataManager._Instance.back[j].Id;
                        Astrive.Lv = 1;
                        Astrive.State = DataManager._Instance.back[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonBack.Add(Astrive);
                    }

                    //宠物数据
                    for (int h = 0; h < DataManager._Instance.pet.Count; h++)
                    {
                        // Pets copy Id and State from each pet row.
                        AcctonPet Astrive = new AcctonPet();
                        Astrive.Id = DataManager._Instance.pet[h].Id;
                        Astrive.State = DataManager._Instance.pet[h].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonPet.Add(Astrive);
                    }

                    //图鉴
                    for (int h = 0; h < DataManager._Instance.product.Count; h++)
                    {
                        // Book entries start at state 0 and lv 1 for every product row.
                        AcctonBook Astrive = new AcctonBook();
                        Astrive.Id = DataManager._Instance.product[h].Id;
                        Astrive.state = 0;
                        Astrive.lv = 1;
                        DataManager._Instance.Curret.AcctonData[i].AcctonBook.Add(Astrive);
                    }


                    //天赋
                    for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                    {
                        // Every talent row gets a record at Lv 1 with Exp 0.
                        TalentData Astrive = new TalentData();
                        Astrive.ID = DataManager._Instance.talent[j].Id;
                        Astrive.Lv = 1;
                        Astrive.Exp = 0;
                        DataManager._Instance.Curret.AcctonData[i].Talentdata.Add(Astrive);
                    }

                    //好友
                    for (int j = 0; j < DataManager._Instance.friend.Count; j++)
                    {
                        // Friends start at Lv 2 here; StarGameSence gives them Lv 1.
                        FriendData Astrive = new FriendData();
                        Astrive.Id = DataManager._Instance.friend[j].Id;
                        Astrive.Lv = 2;
                        Astrive.Exp = 0;
                        Astrive.AskId = 0;
                        Astrive.Xin = 0;
                        DataManager._Instance.Curret.AcctonData[i].Frienddata.Add(Astrive);
                    }


                    //地图人物存储
                    for (int j = 0; j < DataManager._Instance.mapreb.Count; j++)
                    {
                        // Completed records copy Id, NpcId and State from each mapreb row.
                        Completed Astrive = new Completed();
                        Astrive.Id = DataManager._Instance.mapreb[j].Id;
                        Astrive.Npcid = DataManager._Instance.mapreb[j].NpcId;
                        Astrive.State = DataManager._Instance.mapreb[j].State;
                        DataManager._Instance.Curret.AcctonData[i].completed.Add(Astrive);
                    }
                    // Logs how many completed records the slot now holds.
                    Debug.Log(DataManager._Instance.Curret.AcctonData[i].completed.Count);

                    //地图人物存储
                    for (int j = 0; j < DataManager._Instance.inn.Count; j++)
                    {
                        // Inn records start with NpcId, State and OrderDishes all 0.
                        ShopInn Astrive = new ShopInn();
                        Astrive.Id = DataManager._Instance.inn[j].Id;
                        Astrive.NpcId = 0;
                        Astrive.State = 0;
                        Astrive.OrderDishes = 0;
                        DataManager._Instance.Curret.AcctonData[i].shopinn.Add(Astrive);
                    }


                    //地图损坏存储
                    for (int j = 0; j < DataManager._Instance.mappron.Count; j++)
                    {
                        // Map records copy Num from each mappron row.
                        MapPn Astrive = new MapPn();
                        Astrive.Id = DataManager._Instance.mappron[j].Id;
                        Astrive.Num = DataManager._Instance.mappron[j].Num;
                        DataManager._Instance.Curret.AcctonData[i].mapPn.Add(Astrive);
                    }


                    //势力数据存储
                    for (int j = 0; j < DataManager._Instance.family.Count; j++)
                    {
                        // Family records start with state, buff, Prop and PropN all 0.
                        MyFamily Astrive = new MyFamily();
                        Astrive.Id = DataManager._Instance.family[j].Id;
                        Astrive.state = 0;
                        Astrive.buff = 0;
                        Astrive.Prop = 0;
                        Astrive.PropN = 0;
                        DataManager._Instance.Curret.AcctonData[i].myfamily.Add(Astrive);
                    }

                    //势力数据存储
                    for (int j = 0; j < DataManager._Instance.makegroup.Count; j++)
                    {
                        // One TrackP per makegroup row, Num 0.
                        TrackP _trackP = new TrackP();
                        _trackP.Id = DataManager._Instance.makegroup[j].Id;
                        _trackP.Num = 0;
                        DataManager._Instance.Curret.AcctonData[i].mytrack.Add(_trackP);
                    }

                    //物品数据: one per prop row, as UpdatePanelCtrl.StarGame makes them
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        AcctonProp Astrive = new AcctonProp();
                        Astrive.Id = DataManager._Instance.prop[j].Id;
                        DataManager._Instance.Curret.AcctonData[i].AcctonProp.Add(Astrive);
                    }

                    //更新数据
                    string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
                    // Serializes all of DataManager._Instance.acc, not just Curret, and writes it
                    // to "Accout.txt"; the load branch instead passes Curret to
                    // Tools.UpdateAccount.
                    Tools.Save("Accout.txt", json);

                    gameObject.SetActive(false);
                    //这里开启过渡动画
                    UiManager._Instance.Rebate = 1;
                    // Rebate is set to 1 before the load panel opens on the scene named by the
                    // archive's PlayerSence.
                    UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerSence);
                    // Only when GuideId is 1 does a new save start mission "1" and call SetName;
                    // for str 3 the name is "Na3".
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].GuideId == 1)
                    {
                        TDGAMission.OnBegin("1");
                        DataManager._Instance.SetName("Na" + ArchivePanelmanager.ArchivePanelctrl.str.ToString());
                    }
                    // Here PlayLight runs after the load panel is opened; the load branch calls it
                    // before searching.
                    Tools.PlayLight();
                    break;
                }
            }
        }
        else//存储加载进入游戏
        {
            // Any type other than -1 and 0 is treated as a saved slot to load.
            Tools.PlayLight();
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.str)
                {
                    //开启关卡

                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;

                    //势力数据存储

                    if (DataManager._Instance.makegroup.Count != DataManager._Instance.Curret.AcctonData[i].mytrack.Count)
                    {
                        // Sync pattern used for seven lists: it runs only when the table's row
                        // count differs from the saved list's count. For each table row an inner
                        // scan looks for a saved record with the same Id; if none is found a
                        // default record is appended. Equal counts skip the scan whatever Ids the
                        // lists hold, and saved records whose Id left the table are kept. Example:
                        // makegroup Ids 1,2,3, saved Ids 1,3: counts 3 and 2 differ, Id 2 is not
                        // found, and a TrackP with Id 2, Num 0 is appended.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.makegroup.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].mytrack.Count; j++)
                            {

                                if (DataManager._Instance.makegroup[k].Id == DataManager._Instance.Curret.AcctonData[i].mytrack[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {
                                TrackP _trackP = new TrackP();
                                _trackP.Id = DataManager._Instance.makegroup[k].Id;
                                _trackP.Num = 0;
                                // Appended at the end, so with saved Ids 1,3 the list becomes
                                // 1,3,2, not table order.
                                DataManager._Instance.Curret.AcctonData[i].mytrack.Add(_trackP);
                            }
                            else
                            {
                                // The flag is reset after a found row so the next row's scan
                                // starts false.
                                ischeack = false;
                            }
                        }
                    }


                    //给存档角色进行初始化操作
                    //武器数据
                    if (DataManager._Instance.tool.Count != DataManager._Instance.Curret.AcctonData[i].AcctonTool.Count)
                    {
                        // Same count-gated scan for tools; missing ones get Lv equal to the row's
                        // State, as in the new-slot path.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.tool.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].AcctonTool.Count; j++)
                            {

                                if (DataManager._Instance.tool[k].Id == DataManager._Instance.Curret.AcctonData[i].AcctonTool[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {
                                AcctonTool ac = new AcctonTool();
                                ac.Id = DataManager._Instance.tool[k].Id;
                                ac.Lv = DataManager._Instance.tool[k].State;
                                DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(ac);
                            }
                            else
                            {
                                ischeack = false;
                            }
                        }
                    }

                    //图鉴
                    if (DataManager._Instance.product.Count != DataManager._Instance.Curret.AcctonData[i].AcctonBook.Count)
                    {
                        // Same scan for book entries; missing ones start at state 0, lv 1.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.product.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].AcctonBook.Count; j++)
                            {

                                if (DataManager._Instance.product[k].Id == DataManager._Instance.Curret.AcctonData[i].AcctonBook[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {
                                AcctonBook Astrive = new AcctonBook();
                                Astrive.Id = DataManager._Instance.product[k].Id;
                                Astrive.state = 0;
                                Astrive.lv = 1;
                                DataManager._Instance.Curret.AcctonData[i].AcctonBook.Add(Astrive);
                            }
                            else
                            {
                                ischeack = false;
                            }
                        }
                    }

                    //势力数据存储
                    if (DataManager._Instance.family.Count != DataManager._Instance.Curret.AcctonData[i].myfamily.Count)
                    {
                        // Same scan for family records; missing ones start with every field 0.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.family.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].myfamily.Count; j++)
                            {

                                if (DataManager._Instance.family[k].Id == DataManager._Instance.Curret.AcctonData[i].myfamily[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {
                                MyFamily Astrive = new MyFamily();
                                Astrive.Id = DataManager._Instance.family[k].Id;
                                Astrive.state = 0;
                                Astrive.buff = 0;
                                Astrive.Prop = 0;
                                Astrive.PropN = 0;
                                DataManager._Instance.Curret.AcctonData[i].myfamily.Add(Astrive);
                            }
                            else
                            {
                                ischeack = false;
                            }
                        }
                    }


                    //地图人物存储
                    if (DataManager._Instance.inn.Count != DataManager._Instance.Curret.AcctonData[i].shopinn.Count)
                    {
                        // Same scan for inn records; missing ones start with every field 0.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.inn.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].shopinn.Count; j++)
                            {

                                if (DataManager._Instance.inn[k].Id == DataManager._Instance.Curret.AcctonData[i].shopinn[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {
                                ShopInn Astrive = new ShopInn();
                                Astrive.Id = DataManager._Instance.inn[k].Id;
                                Astrive.NpcId = 0;
                                Astrive.State = 0;
                                Astrive.OrderDishes = 0;
                                DataManager._Instance.Curret.AcctonData[i].shopinn.Add(Astrive);
                            }
                            else
                            {
                                ischeack = false;
                            }
                        }
                    }

                    //地图损坏存储
                    if (DataManager._Instance.mappron.Count != DataManager._Instance.Curret.AcctonData[i].mapPn.Count)
                    {
                        // Same scan for map records; missing ones copy Num from the table row.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.mappron.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].mapPn.Count; j++)
                            {

                                if (DataManager._Instance.mappron[k].Id == DataManager._Instance.Curret.AcctonData[i].mapPn[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {
                                MapPn Astrive = new MapPn();
                                Astrive.Id = DataManager._Instance.mappron[k].Id;
                                Astrive.Num = DataManager._Instance.mappron[k].Num;
                                DataManager._Instance.Curret.AcctonData[i].mapPn.Add(Astrive);
                            }
                            else
                            {
                                ischeack = false;
                            }
                        }
                    }


                    //地图人物存储
                    if (DataManager._Instance.mapreb.Count != DataManager._Instance.Curret.AcctonData[i].completed.Count)
                    {
                        // Same scan for completed records; missing ones copy NpcId and State.
                        // Weapons, cars, suits, backs, pets, talents, friends and props are not
                        // topped up in this branch.
                        bool ischeack = false;
                        for (int k = 0; k < DataManager._Instance.mapreb.Count; k++)
                        {
                            for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].completed.Count; j++)
                            {

                                if (DataManager._Instance.mapreb[k].Id == DataManager._Instance.Curret.AcctonData[i].completed[j].Id)
                                {
                                    ischeack = true;
                                    break;
                                }

                            }
                            if (!ischeack)
                            {

                                Completed Astrive = new Completed();
                                Astrive.Id = DataManager._Instance.mapreb[k].Id;
                                Astrive.Npcid = DataManager._Instance.mapreb[k].NpcId;
                                Astrive.State = DataManager._Instance.mapreb[k].State;
                                DataManager._Instance.Curret.AcctonData[i].completed.Add(Astrive);
                            }
                            else
                            {
                                ischeack = false;
                            }
                        }
                    }

                    //宠物栏位更正
                    for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; j++)
                    {
                        // Numbers the pet grid by position: entries get 1, 2, 3 and so on.
                        DataManager._Instance.Curret.AcctonData[i].petGrid[j].Number = j + 1;

                    }
                    // When the grid holds more entries than the archive's Petgrid allows, the
                    // surplus at the end is dropped.
                    if (DataManager._Instance.Curret.AcctonData[i].petGrid.Count > DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Petgrid)
                    {
                        int g = DataManager._Instance.Curret.AcctonData[i].petGrid.Count;
                        // Walks h from the last index down to Petgrid, so indices still to be
                        // visited stay valid; with 5 entries and Petgrid 3, h takes 4 then 3,
                        // leaving 3 entries.
                        for (int j = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Petgrid, h = g - 1; h > j - 1; h--)
                        {
                            DataManager._Instance.Curret.AcctonData[i].petGrid.Remove(DataManager._Instance.Curret.AcctonData[i].petGrid[h]);
                        }

                    }
                    //玩家属性的更正
                    for (int j = 0; j < DataManager._Instance.level.Count; j++)
                    {
                        // The first level row matching LV resets MaxPlayerPower to its Ep and
                        // lowers PlayerPower to that cap if it is above; with Ep 120, power 150
                        // becomes 120 and power 90 stays. Hp and Attack are not touched.
                        if (DataManager._Instance.level[j].Lv == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = DataManager._Instance.level[j].Ep;
                            if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower <= DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower)
                                break;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower;
                            break;
                        }

                    }
                    gameObject.SetActive(false);
                    // Curret is handed over only after the top-ups, grid trim and power cap, so
                    // the saved form includes them.
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //这里开启过渡动画
                    UiManager._Instance.Rebate =1;
                    // Opens the load panel on the slot's saved scene, PlayerSence.
                    UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerSence);
                    // Unlike the new-slot path, the name "Na" plus str is set on every load.
                    DataManager._Instance.SetName("Na" + ArchivePanelmanager.ArchivePanelctrl.str.ToString());
                    break;
                }
            }

        }
    }

    //用于更新ui
    public void Refresh()
    {
        // Cancel runs first so the list is rebuilt rather than added to.
        Cancel();
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            
            // One item per AcctonData entry, in list order, under the view's Content.
            GameObject go = Instantiate(ArchivePanelmanager.ArchivePanelview.ArchiveItem, ArchivePanelmanager.ArchivePanelview.Content.transform);
            // Unused slots (Type 0) show text 2; used ones show their DaName.
            if (DataManager._Instance.Curret.AcctonData[i].Type == 0)
            {
                go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(2);
            }
            else
            {
                go.transform.Find("Text").GetComponent<Text>().text = "" + DataManager._Instance.Curret.AcctonData[i].DaName;
            }
            // The item carries the entry's Type, Id and DaName, the values the controller's type
            // and str hold once a slot is picked.
            go.GetComponent<ArchiveItem>().Type = DataManager._Instance.Curret.AcctonData[i].Type;
            go.GetComponent<ArchiveItem>().str = DataManager._Instance.Curret.AcctonData[i].Id;
            go.GetComponent<ArchiveItem>().Name = DataManager._Instance.Curret.AcctonData[i].DaName;
            // Only the item whose Id equals str is tinted red; the rest are white.
            if (str == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                go.transform.Find("Image").GetComponent<Image>().color = Color.red;
            }
            else
            {
                go.transform.Find("Image").GetComponent<Image>().color = Color.white;
            }
                
        }


    }



    //清除ui
    public void Cancel()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount and GetChild(i) do
        // not shift during the loop and every child is reached.
        for (int i = 0; i < ArchivePanelmanager.ArchivePanelview.Content.transform.childCount; i++)//销毁组content下的所有子物体
        {
            Destroy(ArchivePanelmanager.ArchivePanelview.Content.transform.GetChild(i).gameObject);
        }

    }

    public void PlayMusic()
    {


    }



    /// <summary>
    /// Variant start that builds a new save with fewer lists and always loads "Main"; for a slot
    /// already in use it only hides the panel.
    /// </summary>
    public void StarGameSence()
    {

        // As in StarGame, with nothing picked hint 632 shows and the panel stays open.
        if (type == -1)
        {
            Tools.HinPanel(Tools.StrHin(632));
            return;
        }
        if (type == 0)
        {
            // Hidden before the search, so with no entry matching str the panel simply closes.
            gameObject.SetActive(false);

            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.str)
                {
                    // Marks the slot used and records it as the current entry, as StarGame does.
                    DataManager._Instance.Curret.AcctonData[i].Type = 1;
                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;
                    // Logs the Id now being played.
                    UnityEngine.Debug.Log(DataManager._Instance.Curret.AcctonDataId);
                    //给存档角色进行初始化操作
                    Archive archive = new Archive(DataManager._Instance.Curret.AcctonData[i].DaName, 100, 100, 100, 0.5f, 1.6f, 0.5f, 500);
                    //等级1 5
                    //具体等级加成数据再通过自己的等级数据来加上去/
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive.Add(archive);
                    // This loop has no break, so every level row matching LV is applied and the
                    // last one wins.
                    for (int j = 0; j < DataManager._Instance.level.Count; j++)
                    {
                        if (DataManager._Instance.level[j].Lv == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = 0;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = DataManager._Instance.level[j].Exp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = DataManager._Instance.level[j].Ep;

                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.level[j].Ep;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Attack = DataManager._Instance.level[j].Att;
                        }

                    }

                    //武器数据
                    for (int j = 0; j < DataManager._Instance.tool.Count; j++)
                    {
                        // Tools here get only an Id; Lv keeps AcctonTool's default rather than the
                        // row's State.
                        AcctonTool ac = new AcctonTool();
                        ac.Id = DataManager._Instance.tool[j].Id;
                        DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(ac);

                    }

                    //车
                    for (int j = 0; j < DataManager._Instance.car.Count; j++)
                    {
                        // Cars copy Id and State, as in StarGame.
                        AcctonCar ac = new AcctonCar();
                        ac.Id = DataManager._Instance.car[j].Id;

                        ac.State = DataManager._Instance.car[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonCar.Add(ac);
                    }
                    //武器数据
                    for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                    {
                        // Weapons start at Lv 1 with the row's State.
                        AcctonWeapon ac = new AcctonWeapon();
                        ac.Id = DataManager._Instance.weapon[j].Id;
                        ac.Lv = 1;
                        ac.State = DataManager._Instance.weapon[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonWeapon.Add(ac);
                    }
                    //套装
                    for (int j = 0; j < DataManager._Instance.suit.Count; j++)
                    {
                        // Suits start at Lv 1 with the row's State.
                        AcctonSuit Astrive = new AcctonSuit();
                        Astrive.Id = DataManager._Instance.suit[j].Id;
                        Astrive.Lv = 1;
                        Astrive.State = DataManager._Instance.suit[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonSuit.Add(Astrive);
                    }
                    //材质
                    for (int j = 0; j < DataManager._Instance.back.Count; j++)
                    {
                        // Back entries start at Lv 1 with the row's State.
                        AcctonBack Astrive = new AcctonBack();
                        Astrive.Id = DataManager._Instance.back[j].Id;
                        Astrive.Lv = 1;
                        Astrive.State = DataManager._Instance.back[j].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonBack.Add(Astrive);
                    }

                    //宠物数据
                    for (int h = 0; h < DataManager._Instance.pet.Count; h++)
                    {
                        // Pets copy Id and State.
                        AcctonPet Astrive = new AcctonPet();
                        Astrive.Id = DataManager._Instance.pet[h].Id;
                        Astrive.State = DataManager._Instance.pet[h].State;

                        DataManager._Instance.Curret.AcctonData[i].AcctonPet.Add(Astrive);
                    }

                    //天赋
                    for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                    {
                        // Talents start at Lv 1, Exp 0.
                        TalentData Astrive = new TalentData();
                        Astrive.ID = DataManager._Instance.talent[j].Id;
                        Astrive.Lv = 1;
                        Astrive.Exp = 0;
                        DataManager._Instance.Curret.AcctonData[i].Talentdata.Add(Astrive);
                    }

                    //好友
                    for (int j = 0; j < DataManager._Instance.friend.Count; j++)
                    {
                        // Friends start at Lv 1 here.
                        FriendData Astrive = new FriendData();
                        Astrive.Id = DataManager._Instance.friend[j].Id;
                        Astrive.Lv = 1;
                        Astrive.Exp = 0;
                        Astrive.AskId = 0;
                        Astrive.Xin = 0;
                        DataManager._Instance.Curret.AcctonData[i].Frienddata.Add(Astrive);
                    }


                    //地图人物存储
                    for (int j = 0; j < DataManager._Instance.mapreb.Count; j++)
                    {
                        // Completed records copy Id, NpcId and State from mapreb.
                        Completed Astrive = new Completed();
                        Astrive.Id = DataManager._Instance.mapreb[j].Id;
                        Astrive.Npcid = DataManager._Instance.mapreb[j].NpcId;
                        Astrive.State = DataManager._Instance.mapreb[j].State;
                        DataManager._Instance.Curret.AcctonData[i].completed.Add(Astrive);
                    }

                    //地图人物存储
                    for (int j = 0; j < DataManager._Instance.inn.Count; j++)
                    {
                        // Inn records start with every field 0. Book, family, map, track and prop
                        // lists are not filled on this path.
                        ShopInn Astrive = new ShopInn();
                        Astrive.Id = DataManager._Instance.inn[j].Id;
                        Astrive.NpcId = 0;
                        Astrive.State = 0;
                        Astrive.OrderDishes = 0;
                        DataManager._Instance.Curret.AcctonData[i].shopinn.Add(Astrive);
                    }



                    //更新数据
                    string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
                    // Writes all accounts to "Accout.txt", as the new-slot path in StarGame does.
                    Tools.Save("Accout.txt", json);

                    gameObject.SetActive(false);

                    //这里开启过渡动画

                    UiManager._Instance.Rebate =1;
                    // The scene is always "Main", not the archive's PlayerSence; no SetName or
                    // mission call follows.
                    UiManager._Instance.InitLoadpanl("Main");
                    Tools.PlayLight();
                    break;
                }
            }
        }

        else
        {
            // For a slot already in use this method loads nothing and only closes the panel.
            gameObject.SetActive(false);
        }
    }




}
