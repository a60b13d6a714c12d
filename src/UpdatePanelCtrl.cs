/*
 * Handles the login panel's confirm button. It looks up the account whose Account equals
 * UiManager._Instance.b, creating, saving and reloading one if none exists, then makes it
 * DataManager's Curret and starts the game. StarGame reads the first AcctonData entry through kae.
 * For Type 0 it builds a fresh save, filling each per-player list from DataManager's tables, and
 * writes the whole account list to Accout.txt. For any other Type except -1, it appends entries
 * for table Ids missing from some saved lists and writes the account through Tools.UpdateAccount.
 * Both paths hide the panel, set Rebate to 1 and load the archive's PlayerSence scene.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpdatePanelCtrl : MonoBehaviour
{
    /// <summary>
    /// 状态
    /// </summary>
    private int Type = -1;
    /// <summary>
    /// 角
    /// </summary>
    public int str = -1;
    /// <summary>
    /// 名字
    /// </summary>
    public string Name = "";

    public UpdatePanelManager UpdatePanelmanager;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        UpdatePanelmanager = base.gameObject.GetComponent<UpdatePanelManager>();
    }

    /// <summary>
    /// Linear search over all accounts; the first match wins and returns, so later entries with the
    /// same Account are never used.
    /// </summary>
    public void EnterBtn()
    {
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if (UiManager._Instance.b == DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
                StarGame();
                return;
            }
        }
        //创建一个账号
        AcctonModel acct = new AcctonModel(UiManager._Instance.b, UiManager._Instance.b);
        //内置
        Data tm = new Data(1, 0, "Airen", 1);
        acct.AcctonData.Add(tm);
        DataManager._Instance.acc.Add(acct);
        // The list is saved and then deserialized back from Accout.txt, which replaces
        // DataManager's list with freshly read objects. The search below therefore runs again so
        // that Curret points into the reloaded list rather than at acct.
        string str8 = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", str8);
        DataManager._Instance.acc = JsonConvert.DeserializeObject<List<AcctonModel>>(Tools.LoadFile("Accout.txt"));
        // Mission "0" is reported only when a new account has been created.
        TDGAMission.OnBegin("0");
        // If the reloaded file lacks the account, this loop finds nothing and StarGame is not
        // called.
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if (UiManager._Instance.b == DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
                StarGame();
                return;
            }
        }
    }
    #region 查询账号选择
    /// <summary>
    /// 查询
    /// </summary>
    void kae()
    {
        // kae reads index 0 only, so an account with an empty AcctonData throws
        // ArgumentOutOfRangeException here.
        this.Type = DataManager._Instance.Curret.AcctonData[0].Type;//查询是否提供输入名字
        this.str = DataManager._Instance.Curret.AcctonData[0].Id;//Id号
        this.Name = DataManager._Instance.Curret.AcctonData[0].DaName;//昵称
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StarGame()
    {
        kae();
        if (Type == -1)//用户不存在
        {
            // Only logs; the panel stays visible and nothing is loaded.
            Debug.Log("DaoBy");
            return;
        }
        if (Type == 0)//创建用户
        {
            this.gameObject.SetActive(false);//隐藏登录界面
            int i = 0;
            // Type becomes 1, so the next StarGame for this account takes the reconciling branch
            // instead of building a new save.
            DataManager._Instance.Curret.AcctonData[i].Type = 1;//设置状态解除
            DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;//打开使用账号

            // The archive starts from the constructor values. The loop below then overwrites HP,
            // experience, power and attack from the first level row whose Lv equals archive.LV. If
            // no row matches, the constructor values stay.
            Archive archive = new Archive(DataManager._Instance.Curret.AcctonData[0].DaName, 100, 100, 100,
                0.5f, 1.6f, 0.5f, 500);
            DataManager._Instance.Curret.AcctonData[i].AcctonArchive.Add(archive);
            //等级数据, as ArchivePanelCtrl.StarGame applies it
            for (int x = 0; x < DataManager._Instance.level.Count; x++)
            {
                if (DataManager._Instance.level[x].Lv == archive.LV)
                {
                    archive.MaxHp = DataManager._Instance.level[x].Hp;
                    archive.Exp = 0;
                    archive.MaxExp = DataManager._Instance.level[x].Exp;
                    archive.MaxPlayerPower = DataManager._Instance.level[x].Ep;

                    archive.Hp = DataManager._Instance.level[x].Hp;
                    archive.PlayerPower = DataManager._Instance.level[x].Ep;
                    archive.Attack = DataManager._Instance.level[x].Att;
                    break;
                }
            }

            // Each table below is copied one entry per row, in table order, so the new save's
            // lists start with the same length and Ids as the tables.
            for (int x = 0; x < DataManager._Instance.tool.Count; x++)
            {
                AcctonTool acctontool = new AcctonTool();
                acctontool.Id = DataManager._Instance.tool[x].Id;
                // Tool Lv starts as the table's State value, unlike weapons, suits and backs,
                // which start at Lv 1.
                acctontool.Lv = DataManager._Instance.tool[x].State;
                DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(acctontool);
            }
            //给武器赋值
            for (int x = 0; x < DataManager._Instance.weapon.Count; x++)
            {
                AcctonWeapon acctonweapon = new AcctonWeapon();
                acctonweapon.Id = DataManager._Instance.weapon[x].Id;
                acctonweapon.Lv = 1;
                acctonweapon.State = DataManager._Instance.weapon[x].State;

                DataManager._Instance.Curret.AcctonData[i].AcctonWeapon.Add(acctonweapon);

            }
            //给载具赋值
            for (int x = 0; x < DataManager._Instance.car.Count; x++)
            {
                AcctonCar acctoncar = new AcctonCar();
                acctoncar.Id = DataManager._Instance.car[x].Id;
                acctoncar.State = DataManager._Instance.car[x].State;

                DataManager._Instance.Curret.AcctonData[i].AcctonCar.Add(acctoncar);
            }
            //给服饰赋值
            for (int x = 0; x < DataManager._Instance.suit.Count; x++)
            {
                AcctonSuit acctonsuit = new AcctonSuit();
                acctonsuit.Id = DataManager._Instance.suit[x].Id;
                acctonsuit.Lv = 1;
                acctonsuit.State = DataManager._Instance.suit[x].State;

                DataManager._Instance.Curret.AcctonData[i].AcctonSuit.Add(acctonsuit);
            }
            //给背饰赋值
            for (int x = 0; x < DataManager._Instance.back.Count; x++)
            {
                AcctonBack acctonback = new AcctonBack();
                acctonback.Id = DataManager._Instance.back[x].Id;
                acctonback.Lv = 1;
                acctonback.State = DataManager._Instance.back[x].State;
                DataManager._Instance.Curret.AcctonData[i].AcctonBack.Add(acctonback);

            }
            //给宠物赋值
            for (int x = 0; x < DataManager._Instance.pet.Count; x++)
            {
                AcctonPet acctonpet = new AcctonPet();
                acctonpet.Id = DataManager._Instance.pet[x].Id;
                acctonpet.State = DataManager._Instance.pet[x].State;

                DataManager._Instance.Curret.AcctonData[i].AcctonPet.Add(acctonpet);
            }
            //给天赋数据赋值
            for (int x = 0; x < DataManager._Instance.talent.Count; x++)
            {
                TalentData tm = new TalentData();
                tm.ID = DataManager._Instance.talent[x].Id;
                tm.Lv = 1;
                tm.Exp = 0;
                DataManager._Instance.Curret.AcctonData[i].Talentdata.Add(tm);
            }
            //给友好赋值
            for (int x = 0; x < DataManager._Instance.friend.Count; x++)
            {
                FriendData tm = new FriendData();
                tm.Id = DataManager._Instance.friend[x].Id;
                // Friends start at Lv 2 with Exp, AskId and Xin at zero.
                tm.Lv = 2;
                tm.Exp = 0;
                tm.AskId = 0;
                tm.Xin = 0;
                DataManager._Instance.Curret.AcctonData[i].Frienddata.Add(tm);
            }
            //给地图数据赋值
            for (int x = 0; x < DataManager._Instance.mapreb.Count; x++)
            {
                Completed tm = new Completed();
                tm.Id = DataManager._Instance.mapreb[x].Id;
                // Completed entries copy NpcId and State from the map table, the same values the
                // reconciling branch uses for entries added later.
                tm.Npcid = DataManager._Instance.mapreb[x].NpcId;
                tm.State = DataManager._Instance.mapreb[x].State;
                DataManager._Instance.Curret.AcctonData[i].completed.Add(tm);
            }
            //给地图人口做一个存储点
            for (int x = 0; x < DataManager._Instance.mappron.Count; x++)
            {
                MapPn tm = new MapPn();
                tm.Id = DataManager._Instance.mappron[x].Id;
                tm.Num = DataManager._Instance.mappron[x].Num;
                DataManager._Instance.Curret.AcctonData[i].mapPn.Add(tm);
            }
            //给家族成员一个存储点
            for (int x = 0; x < DataManager._Instance.family.Count; x++)
            {
                MyFamily tm = new MyFamily();
                tm.Id = DataManager._Instance.family[x].Id;
                DataManager._Instance.Curret.AcctonData[i].myfamily.Add(tm);
            }
            //给个物品数据
            for (int x = 0; x < DataManager._Instance.prop.Count; x++)
            {
                AcctonProp tm = new AcctonProp();
                tm.Id = DataManager._Instance.prop[x].Id;
                tm.Quantity = 0;
                tm.Num = 0;
                DataManager._Instance.Curret.AcctonData[i].AcctonProp.Add(tm);
            }
            //给未完成任务赋值
            for (int x = 0; x < DataManager._Instance.makegroup.Count; x++)
            {
                TrackP tm = new TrackP();
                tm.Id = DataManager._Instance.makegroup[x].Id;
                tm.Num = 0;
                DataManager._Instance.Curret.AcctonData[i].mytrack.Add(tm);
            }

            //存储
            string str8 = JsonConvert.SerializeObject(DataManager._Instance.acc);
            Tools.Save("Accout.txt", str8);
            this.gameObject.SetActive(false);//隐藏登录界面
            // Rebate is set to 1 before InitLoadpanl in both branches.
            UiManager._Instance.Rebate = 1;
            UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[0].AcctonArchive[0].PlayerSence);
            // Only a GuideId of 1 reports mission "1" and calls SetName here, while the other
            // branch calls SetName unconditionally.
            if (DataManager._Instance.Curret.AcctonData[0].AcctonArchive[0].GuideId == 1)//等于刚进去的状态
            {
                TDGAMission.OnBegin("1");
                DataManager._Instance.SetName("Na1");//第一个id陈列
            }
        }
        else
        {
            int i = 0;
            // Any Type other than -1 and 0 reaches this branch.
            DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;//打开使用账号

            // Each block below reconciles one saved list with its table. It runs only when the two
            // counts differ, then appends an entry for each table Id not found in the save and
            // leaves existing entries and their order unchanged. Only the tool, track,
            // map-population, completed and prop lists are handled. Example: table Ids 1,2,3
            // against saved 1,3 give a count mismatch, so only Id 2 is appended at the end.
            if (DataManager._Instance.tool.Count != DataManager._Instance.Curret.AcctonData[i].AcctonTool.Count)
            {
                // sl records whether the inner search found the Id. It is reset to false after
                // each hit, so the next table row starts clean.
                bool sl = false;
                for (int a = 0; a < DataManager._Instance.tool.Count; a++)
                {
                    for (int b = 0; b < DataManager._Instance.Curret.AcctonData[i].AcctonTool.Count; b++)
                    {
                        if (DataManager._Instance.tool[a].Id == DataManager._Instance.Curret.AcctonData[i].AcctonTool[b].Id)
                        {
                            sl = true;
                            break;
                        }
                    }
                    if (!sl)
                    {
                        AcctonTool acctontool = new AcctonTool();
                        acctontool.Id = DataManager._Instance.tool[a].Id;
                        // New tools take Lv from the table's State, as at account creation.
                        acctontool.Lv = DataManager._Instance.tool[a].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(acctontool);
                    }
                    else
                    {
                        sl = false;
                    }
                }
            }
            // Tracks added here start with Num 0.
            if (DataManager._Instance.makegroup.Count != DataManager._Instance.Curret.AcctonData[i].mytrack.Count)
            {
                bool sl = false;
                for (int a = 0; a < DataManager._Instance.makegroup.Count; a++)
                {
                    for (int b = 0; b < DataManager._Instance.Curret.AcctonData[i].mytrack.Count; b++)
                    {
                        if (DataManager._Instance.makegroup[a].Id == DataManager._Instance.Curret.AcctonData[i].mytrack[b].Id)
                        {
                            sl = true;
                            break;
                        }
                    }
                    if (!sl)
                    {
                        TrackP tm = new TrackP();
                        tm.Id = DataManager._Instance.makegroup[a].Id;
                        tm.Num = 0;
                        DataManager._Instance.Curret.AcctonData[i].mytrack.Add(tm);
                    }
                    else
                    {
                        sl = false;
                    }
                }
            }
            // Missing map-population entries copy Num from the table.
            if (DataManager._Instance.mappron.Count != DataManager._Instance.Curret.AcctonData[i].mapPn.Count)
            {
                bool sl = false;
                for (int a = 0; a < DataManager._Instance.mappron.Count; a++)
                {
                    for (int b = 0; b < DataManager._Instance.Curret.AcctonData[i].mapPn.Count; b++)
                    {
                        if (DataManager._Instance.mappron[a].Id == DataManager._Instance.Curret.AcctonData[i].mapPn[b].Id)
                        {
                            sl = true;
                            break;
                        }
                    }
                    if (!sl)
                    {
                        MapPn dg = new MapPn();
                        dg.Id = DataManager._Instance.mappron[a].Id;
                        dg.Num = DataManager._Instance.mappron[a].Num;
                        DataManager._Instance.Curret.AcctonData[i].mapPn.Add(dg);
                    }
                    else
                    {
                        sl = false;
                    }
                }
            }
            // Missing completed entries copy NpcId and State from the table.
            if (DataManager._Instance.mapreb.Count != DataManager._Instance.Curret.AcctonData[i].completed.Count)
            {
                bool sl = false;
                for (int a = 0; a < DataManager._Instance.mapreb.Count; a++)
                {
                    for (int b = 0; b < DataManager._Instance.Curret.AcctonData[i].completed.Count; b++)
                    {
                        if (DataManager._Instance.mapreb[a].Id == DataManager._Instance.Curret.AcctonData[i].completed[b].Id)
                        {
                            sl = true;
                            break;
                        }
                    }
                    if (!sl)
                    {
                        Completed tm = new Completed();
                        tm.Id = DataManager._Instance.mapreb[a].Id;
                        tm.Npcid = DataManager._Instance.mapreb[a].NpcId;
                        tm.State = DataManager._Instance.mapreb[a].State;
                        DataManager._Instance.Curret.AcctonData[i].completed.Add(tm);
                    }
                    else
                    {
                        sl = false;
                    }
                }
            }


            //给个物品数据
            if (DataManager._Instance.prop.Count!= DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count)
            {
                // Missing props start with Quantity and Num at zero.
                bool sl = false;
                for (int a = 0; a < DataManager._Instance.prop.Count; a++)
                {
                    for (int b = 0; b < DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count; b++)
                    {
                        if (DataManager._Instance.prop[a].Id == DataManager._Instance.Curret.AcctonData[i].AcctonProp[b].Id)
                        {
                            sl = true;
                            break;
                        }
                    }
                    if (!sl)
                    {
                        AcctonProp tm = new AcctonProp();
                        tm.Id = DataManager._Instance.prop[a].Id;
                        tm.Quantity = 0;
                        tm.Num = 0;
                DataManager._Instance.Curret.AcctonData[i].AcctonProp.Add(tm);
                    }
                    else
                    {
                        sl = false;
                    }
                }
            }

            this.gameObject.SetActive(false);//隐藏登录界面
            // This path saves only Curret through Tools.UpdateAccount, while account creation
            // rewrites the whole list.
            Tools.UpdateAccount(DataManager._Instance.Curret);
            UiManager._Instance.Rebate = 1;
            // The scene comes from the first archive of the first AcctonData, so an empty
            // AcctonArchive throws here.
            UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerSence);
            DataManager._Instance.SetName("Na1");//第一个id陈列
        }
    }

    #endregion
}
