/*
 * Builds the player's scene object from the current character's first saved archive, either on
 * foot with body, back and weapons, or riding a mount with the body attached to it. Equipment ids
 * are resolved to instantiated prefabs by linear searches of the DataManager tables. Gathered
 * items are added to the backpack or to a pet grid in two passes: existing stacks of the same id
 * are topped up first, then free numbered slots are filled, and the result is reported through
 * hint panels. All methods read and write shared state through DataManager._Instance and
 * UiManager._Instance.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// Searches AcctonData for the entry whose Id equals AcctonDataId and builds the player from
    /// that entry's AcctonArchive[0], which must exist. The player object is stored in
    /// UiManager._Instance.player and returned. If no entry matches, nothing is created and null is
    /// returned.
    /// </summary>
    public static GameObject PlayerGenerate(Vector3 POS)
    {
        for (int i = 0;i < DataManager._Instance.Curret.AcctonData.Count;i++)
        { 
            if(DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                // The loaded prefab needs a child named "Find" with a SphereCollider, because both
                // branches below resize that collider.
                GameObject Player = Instantiate(Resources.Load("Obj/Player/Player")) as GameObject;
                Player.tag = "Role";
                Player.name = "Player";
                Player.transform.name = "Player";
                Player.transform.position = POS;
                Player.transform.rotation = Quaternion.Euler(0, 45, 0);
                // Both branches set the speed the same way; the check only decides whether
                // PlayerMoveAi must be added first. A stored speed of 4 is rewritten to 5 in the
                // archive itself, so the change persists in the data and is not limited to the
                // component.
                if(Player.transform.GetComponent<PlayerMoveAi>() == null)
                {
                    Player.AddComponent<PlayerMoveAi>();
                    if(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed == 4)
                    {
                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed = 5;
                    }
                    Player.transform.GetComponent<PlayerMoveAi>().speed = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed;
                }
                else
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed == 4)
                    {
                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed = 5;
                    }
                    Player.transform.GetComponent<PlayerMoveAi>().speed = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed;
                }
                // A false isMount builds the on-foot player. The else branch tests isMount again,
                // and that test is always true there.
                if (!DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].isMount)
                {
                    // Each helper returns null for id 0 or for an id missing from its table, and
                    // null parts are skipped. A missing body logs an error and also skips the back
                    // and weapons, because those attach to bones of the body.
                    GameObject Body = PlayerBody(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Clothing);
                    GameObject Back = PlayerBack(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Back);
                    // The same weapon id is looked up twice: 1 selects the right-hand ZModel and 2
                    // selects the left-hand FModel.
                    GameObject WeaponR= PlayerWeapon(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Weapon, 1);
                    GameObject WeaponL = PlayerWeapon(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Weapon, 2);
                    if (Body == null)
                    {
                        Debug.LogError("外装不存在");
                    }
                    else
                    {
                        Body.tag = "Player";
                        Body.name = "Body";
                        Body.transform.name = "Body";
                        Body.transform.SetParent(Player.transform);
                        Body.transform.position = Player.transform.position;
                        Body.transform.rotation = Player.transform.rotation;

                        // On foot the Player controller runs with Ride false. The mounted branch
                        // uses the same controller with Ride true.
                        Body.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
                        Body.GetComponent<Animator>().SetBool("Ride",false);

                        Body.AddComponent<PlayerAction>();

                        // The radius is divided by the body's local x scale so the trigger keeps a
                        // world radius of 1.5 when the scale is uniform. For example, a scale of
                        // 0.5 gives a local radius of 3.
                        Body.AddComponent<SphereCollider>();
                        Body.GetComponent<SphereCollider>().radius = 1.5f / Body.transform.localScale.x;
                        Body.GetComponent<SphereCollider>().isTrigger = true;

                        if (Back != null)
                        {
                            Back.name = "Back";
                            Back.transform.name = "Back";
                            // The bone names come from UiManager. If the body prefab has no child
                            // with that name, Find returns null and reading .transform on it
                            // throws.
                            Back.transform.SetParent(Body.transform.Find(UiManager._Instance.BackObj).transform);
                            Back.transform.position = Body.transform.Find(UiManager._Instance.BackObj).transform.position;
                            Back.transform.rotation = Player.transform.rotation;
                        }
                        if (WeaponR != null)
                        {
                            WeaponR.name = "WeaponR";
                            WeaponR.transform.name = "WeaponR";
                            WeaponR.transform.SetParent(Body.transform.Find(UiManager._Instance.WeaponRig).transform);
                            WeaponR.transform.position = Body.transform.Find(UiManager._Instance.WeaponRig).transform.position;
                            WeaponR.transform.rotation = Player.transform.rotation;

                        }
                        if (WeaponL != null)
                        {
                            WeaponL.name = "WeaponL";
                            WeaponL.transform.name = "WeaponL";
                            WeaponL.transform.SetParent(Body.transform.Find(UiManager._Instance.WeaponLeft).transform);
                            WeaponL.transform.position = Body.transform.Find(UiManager._Instance.WeaponLeft).transform.position;
                            WeaponL.transform.rotation = Player.transform.rotation;
                        }
                    }
                    // isplayerMount is 0 on foot and 1 when mounted. The speed and isMount writes
                    // here repeat values that were already set above.
                    UiManager._Instance.isplayerMount = 0;
                    Player.transform.GetComponent<PlayerMoveAi>().speed = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].speed;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].isMount = false;

                    PlayerHurt();

                    // The "Find" trigger radius becomes the equipped weapon's MaxRange. If no
                    // weapon row matches, for example with weapon id 0, the radius keeps its
                    // prefab value.
                    for (int s = 0; s < DataManager._Instance.weapon.Count; s++)
                    {
                        if (DataManager._Instance.weapon[s].Id == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Weapon)
                        {
                            Player.transform.Find("Find").GetComponent<SphereCollider>().radius = DataManager._Instance.weapon[s].MaxRange;
                            break;
                        }
                    }
                    // The built body ends inactive. The mounted branch deactivates the mount in
                    // the same way.
                    if (Body != null)
                    {
                        Body.gameObject.SetActive(false);
                    }
                }
                else 
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].isMount)
                    {
                        GameObject Mount = PlayerCar(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Car);
                        GameObject Body = PlayerBody(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Clothing);
                        GameObject Back = PlayerBack(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Back);

                        // These defaults are used when the car id is not found in the car table.
                        // Hang names the child of the mount prefab that the body is parented to.
                        string Animator = "mount";
                        string Hang = "Lmount";
                        for(int j = 0;j < DataManager._Instance.car.Count;j++)
                        {
                            if(DataManager._Instance.car[j].Id == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Car)
                            {
                                Animator = DataManager._Instance.car[j].Ani;
                                Hang = DataManager._Instance.car[j].Hang; Debug.Log(Animator);
                                break;
                            }
                        }
                        if (Mount == null)
                        {
                            Debug.LogError("坐骑不存在");
                        }
                        else
                        {
                            Mount.tag = "Player";
                            Mount.name = "Car";
                            Mount.transform.name = "Car";
                            Mount.transform.SetParent(Player.transform);
                            Mount.transform.position = Player.transform.position;
                            Mount.transform.rotation = Player.transform.rotation;

                            // The local string named Animator hides the type name, so the
                            // component type is written out as UnityEngine.Animator.
                            Mount.GetComponent<UnityEngine.Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", Animator));

                            Mount.AddComponent<PlayerMountAi>();

                            Debug.Log(Mount.transform.position);
                            if (Body != null)
                            {
                                Body.tag = "Player";
                                Body.name = "Body";
                                Body.transform.name = "Body";
                                Body.transform.SetParent(Mount.transform.Find(Hang).transform);
                                Body.transform.position = Mount.transform.Find(Hang).transform.position;
                                Body.transform.rotation = Player.transform.rotation;

                                Body.GetComponent<UnityEngine.Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
                                Body.GetComponent<UnityEngine.Animator>().SetBool("Ride", true);

                                Body.AddComponent<PlayerAction>();

                                if (Back != null)
                                {
                                    Back.name = "Back";
                                    Back.transform.name = "Back";
                                    Back.transform.SetParent(Body.transform.Find(UiManager._Instance.BackObj).transform);
                                    Back.transform.position = Body.transform.Find(UiManager._Instance.BackObj).transform.position;
                                    Back.transform.rotation = Player.transform.rotation;
                                }
                            }
                            // When the mount exists, the car table's Speen value replaces the
                            // archive speed that was set earlier. If no car row matches, the
                            // archive speed stays.
                            for (int j = 0; j < DataManager._Instance.car.Count; j++)
                            {
                                if (DataManager._Instance.car[j].Id == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Car)
                                {
                                    Player.transform.GetComponent<PlayerMoveAi>().speed = DataManager._Instance.car[j].Speen;
                                    break;
                                }
                            }
                        }
                        // This radius, the mount flags and PlayerHurt are applied even when the
                        // mount failed to load.
                        Player.transform.Find("Find").GetComponent<SphereCollider>().radius = 1;
                        UiManager._Instance.isplayerMount = 1;
                        DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].isMount = true;

                        PlayerHurt();
                        if (Mount != null)
                        {
                            Mount.gameObject.SetActive(false);
                        }
                    }
                }
                UiManager._Instance.player = Player;
                return Player;
            }
        }
        return null;
    }
    #region 武器获得，配套创建
    /// <summary>
    /// str is a weapon id and 0 means no weapon. end chooses the model: 1 gives ZModel, 2 gives
    /// FModel, and any other value gives null. The first row with a matching id decides the result,
    /// so a null path on that row returns null without searching further.
    /// </summary>
    public static GameObject PlayerWeapon(int str,int end)
    {
        if (str == 0)
        {
            return null;
        }
        for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
        {
            if (DataManager._Instance.weapon[i].Id == str)
            {
                if(end == 1&& DataManager._Instance.weapon[i].ZModel != null)
                {
                    return Instantiate(Resources.Load(DataManager._Instance.weapon[i].ZModel)) as GameObject;
                }
                else if (end == 2 && DataManager._Instance.weapon[i].FModel != null)
                {
                    GameObject G = Instantiate(Resources.Load(DataManager._Instance.weapon[i].FModel)) as GameObject;Debug.Log("FModel");
                    return G;
                }
                else
                {
                    return null;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Uses the same lookup as PlayerWeapon, but on the back table with a single Model path. Id 0
    /// or an unknown id returns null.
    /// </summary>
    public static GameObject PlayerBack(int str)
    {
        if (str == 0)
        {
            return null;
        }
        for (int i = 0; i < DataManager._Instance.back.Count; i++)
        {
            if (DataManager._Instance.back[i].Id == str)
            {
                return Instantiate(Resources.Load(DataManager._Instance.back[i].Model)) as GameObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Looks up the suit table by clothing id and instantiates its Model. Id 0 or an unknown id
    /// returns null.
    /// </summary>
    public static GameObject PlayerBody(int str)
    {
        if (str == 0)
        {
            return null;
        }
        for (int i = 0; i < DataManager._Instance.suit.Count; i++)
        {
            if (DataManager._Instance.suit[i].Id == str)
            {
                return Instantiate(Resources.Load(DataManager._Instance.suit[i].Model)) as GameObject;
            }
        }
        return null;
    }
    /// <summary>
    /// Looks up the car table by mount id and instantiates its Model. Id 0 or an unknown id returns
    /// null.
    /// </summary>
    public static GameObject PlayerCar(int str)
    {
        if (str == 0)
        {
            return null;
        }
        for (int i = 0; i < DataManager._Instance.car.Count; i++)
        {
            if (DataManager._Instance.car[i].Id == str)
            {
                return Instantiate(Resources.Load(DataManager._Instance.car[i].Model)) as GameObject;
            }
        }
        return null;
    }
    #endregion
    #region 经验计算
    /// <summary>
    /// Returns the first level row whose Lv equals str, or null when no row has that level.
    /// </summary>
    public static Level PlayerLvMaxExp(int str)
    {
        for (int i = 0; i < DataManager._Instance.level.Count; i++)
        {
            if(DataManager._Instance.level[i].Lv == str)
            {
                return DataManager._Instance.level[i];
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Here str is used as a list index into both AcctonProp and prop, not as an item id. Only a
    /// hint is shown and no data changes. For example, with GridNumber 20 and Quantity 5, ANum is
    /// 15: a Number of 3 shows "+3", while a Number of 15 or more shows nothing.
    /// </summary>
    public static void UpPron(int str,int Number)
    {
        int ANum = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber - UiManager._Instance.playerdata.AcctonProp[str].Quantity;
        if(Number < ANum)
        {
            HinPropPanel(StrHin(DataManager._Instance.prop[str].NameTX) + " + " + Number);
        }
    }

    #region 采集物放置背包
    /// <summary>
    /// str is the item id and Number is the amount gathered. Items go into UiManager's playerdata,
    /// which has GridNumber slots.
    /// </summary>
    public static void PlayerGatherTWO(int str, int Number)
    {
        #region 背包格子数量
        //背包格子数量
        int Num = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
        #endregion
        #region 单个格子最大堆叠数量
        //计算堆叠格子数
        int MaxQTY = 0;
        int Many = Number;
        int APro = -1;
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == str)
            {
                // The stack cap is the item's own MaxQTY plus the archive's MaxPile bonus; for
                // example, 99 + 1 gives 100 per slot.
                MaxQTY = DataManager._Instance.prop[i].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                APro = i;
                break;
            }
        }
        // An item id that is missing from the prop table returns silently and adds nothing.
        if (APro < 0)
        {
            return;
        }
        #endregion

        // The first pass tops up existing stacks of the same id. For example, with a cap of 100,
        // stacks of 90 and 100, and Number 25: the first stack takes 10 and reaches 100, leaving
        // Many at 15. The full stack is skipped, and the remaining 15 goes on to the slot pass.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == str)
            {
                if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < MaxQTY)
                {
                    int Max = MaxQTY - UiManager._Instance.playerdata.AcctonProp[i].Quantity;
                    if (Max >= Many)
                    {

                        // When the rest fits, the hint reports the full Number, including any part
                        // that earlier stacks absorbed.
                        UiManager._Instance.playerdata.AcctonProp[i].Quantity += Many;
                        HinPropPanel(StrHin(DataManager._Instance.prop[APro].NameTX) + " + " + Number);
                        return;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonProp[i].Quantity = MaxQTY;

                        Many -= Max;
                    }
                }
            }
        }
        // The second pass uses slots numbered 1 to GridNumber. A slot is free when no entry has
        // that Num, and each free slot takes up to MaxQTY. For example, with Many 230, cap 100,
        // slots 1 and 3 taken and Num 5: slot 2 gets 100, slot 4 gets 100, and slot 5 gets 30.
        for (int i = 1; i <= Num; i++)
        {
            if (Many > 0)
            {
                bool Judge = false;  //判断是否已经主存在
                for (int j = 0; j < UiManager._Instance.playerdata.AcctonProp.Count; j++)
                {
                    if (i == UiManager._Instance.playerdata.AcctonProp[j].Num)
                    {
                        Judge = true;
                        break;
                    }
                }
                if (!Judge)
                {
                    AcctonProp A_Acc = new AcctonProp();
                    A_Acc.Id = str;
                    if (Many > MaxQTY)
                    {
                        A_Acc.Quantity = MaxQTY;
                        Many -= MaxQTY;
                    }
                    else
                    {
                        A_Acc.Quantity = Many;
                        Many = 0;
                    }
                    A_Acc.Num = i;
                    UiManager._Instance.playerdata.AcctonProp.Add(A_Acc);
                }
            }
            else
            {
                // The hint is shown at the first slot index reached after Many has dropped to 0.
                // If the amount runs out exactly at slot Num, the loop ends without reaching this
                // line.
                HinPropPanel(StrHin(DataManager._Instance.prop[APro].NameTX) + " + " + Number);
                break;
            }
        }
        // The pack-full notice is raised whenever the entry count has reached GridNumber, whether
        // or not any items were left over.
        if (PackFullMax())
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.PackFull();
        }
        // When items are left over, the stored part (Number minus Many) is reported if it is
        // positive, followed by a message giving the leftover count. For example, Number 50 with
        // Many 20 shows "+30" and then a message with 20.
        if(Many > 0)
        {
            int SUm = Number - Many;
            if (SUm > 0)
            {
                HinPropPanel(StrHin(DataManager._Instance.prop[APro].NameTX) + " + " + SUm);
            }
            HinPanel(StrHin(519) + StrHin(520) + Many + StrHin(DataManager._Instance.prop[APro].NameTX));
        }
    }
    /// <summary>
    /// 背包是否放满
    /// </summary>
    /// <returns></returns>
    public static bool PackFullMax()
    {
        // Compares the number of entries with GridNumber, not the stacked quantities. The pack
        // counts as full once the count is equal to or greater than GridNumber.
        if(UiManager._Instance.playerdata.AcctonProp.Count < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
        {
            return false;
        }
        return true;
    }
    #endregion
    /// <summary>
    /// 店铺购买
    /// </summary>
    public static void HomeShop()
    { 
        // Characters below level 4 get nothing.
        if(UiManager._Instance.playerdata.AcctonArchive[0].LV < 4)
        {
            return;
        }
        // Reseeds Unity's global random state from the truncated clock ticks. This also changes
        // the sequence seen by every other caller of UnityEngine.Random.
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        // The integer overload of Range excludes its upper bound, so random is 0 to 4. Each value
        // picks one fixed id that is passed to GenerateTWO at the fixed position PS.
        int random = UnityEngine.Random.Range(0, 5);
        Vector3 PS = new Vector3(13, 2, 37);
        if (random == 0)
        {
            GenerateTWO(100, 1016, PS, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        }
        else if (random == 1)
        {
            GenerateTWO(100, 1017, PS, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);

        } else if (random == 2)
        {
            GenerateTWO(100, 1018, PS, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);

        } else if (random == 3)
        {
            GenerateTWO(100, 1019, PS, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);

        } else if (random == 4)
        {
            GenerateTWO(100, 9001, PS, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);

        }
    }
    #region 宠物的采集物放置背包
    /// <summary>
    /// Follows the same two-pass fill as PlayerGatherTWO, with three differences. The target is the
    /// current account's petGrid, capacity comes from Petgrid, and slots are keyed by Number. There
    /// is no pack-full check. If no account matches AcctonDataId, nothing is added and no hint is
    /// shown.
    /// </summary>
    public static void PlayerGatherPet(int str, int Number)
    {
        #region 背包格子数量
        //背包格子数量
        int Num = UiManager._Instance.playerdata.AcctonArchive[0].Petgrid;
        #endregion
        #region 单个格子最大堆叠数量
        //计算堆叠格子数
        int MaxQTY = 0;
        int Many = Number;
        int APro = -1;
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == str)
            {
                // The pet grid uses the same cap as the backpack, the item's MaxQTY plus the
                // MaxPile value from playerdata.
                MaxQTY = DataManager._Instance.prop[i].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                APro = i;
                break;
            }
        }
        if (APro < 0)
        {
            return;
        }
        #endregion
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                // Stacks of the same id in petGrid are topped up first, with the same arithmetic
                // as the backpack pass above.
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; j++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Id == str)
                    {
                        if (DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity < MaxQTY)
                        {
                            int Max = MaxQTY - DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity;
                            if (Max >= Many)
                            {

                                DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity += Many;

                                HinPropPanel(StrHin(DataManager._Instance.prop[APro].NameTX) + " + " + Number);
                                return;
                            }
                            else
                            {
                                DataManager._Instance.Curret.AcctonData[i].petGrid[j].Quantity = MaxQTY;

                                Many -= Max;
                            }
                        }
                    }
                }
                // Free pet slots are numbered 1 to Petgrid, and a slot is free when no petGrid
                // entry has that Number.
                for (int j = 1; j <= Num; j++)
                {
                    if (Many > 0)
                    {
                        bool Judge = false;  //判断是否已经主存在
                        for (int k = 0; k < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; k++)
                        {
                            if (j == DataManager._Instance.Curret.AcctonData[i].petGrid[k].Number)
                            {
                                Judge = true;
                                break;
                            }
                        }
                        if (!Judge)
                        {
                            PetGrid A_Acc = new PetGrid();
                            A_Acc.Id = str;
                            if (Many > MaxQTY)
                            {
                                A_Acc.Quantity = MaxQTY;
                                Many -= MaxQTY;
                            }
                            else
                            {
                                A_Acc.Quantity = Many;
                                Many = 0;
                            }
                            A_Acc.Number = j;
                            DataManager._Instance.Curret.AcctonData[i].petGrid.Add(A_Acc);
                        }
                    }
                    else
                    {
                        // Unlike the backpack version, this returns right after the success hint.
                        HinPropPanel(StrHin(DataManager._Instance.prop[APro].NameTX) + " + " + Number);
                        return;
                    }
                }
                // Leftover handling matches the backpack: the stored part and then the overflow
                // message are shown.
                if (Many > 0)
                {
                    int SUm = Number - Many;
                    if (SUm > 0)
                    {
                        HinPropPanel(StrHin(DataManager._Instance.prop[APro].NameTX) + " + " + SUm);
                    }
                    HinPanel(StrHin(519) + StrHin(520) + Many + StrHin(DataManager._Instance.prop[APro].NameTX));
                    return;
                }
                // Only the first matching account is processed.
                break;
            }
        }
    }
    #endregion
}
