/*
 * Static helpers shared by gameplay code, all working on two singletons: UiManager._Instance (the
 * live player object, its bone names and playerdata) and DataManager._Instance (weapon, tool, car
 * and study tables, plus the Curret account list). One group attaches models to the player's hand
 * bones. Another checks or spends talent levels, tools, stamina and props. A third rebuilds the
 * player or the Mnpc model tree after a scene change. The last spawns a floating name label over
 * an object and may show a hint. The two rebuild methods write the current position into
 * AcctonArchive[0] before destroying the old models, so the saved place always comes from the
 * model being replaced.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Tools : MonoBehaviour
{
    //改变武器 装备工具
    public static void HoldWeapon(int weaponId)
    {
        // PutDownHold runs before any check, so its effect on the current hold happens even when
        // the id is 1 or matches no weapon row; id 1 then ends the call with nothing new attached.
        PutDownHold();

        if (weaponId == 1)
        {
            return;
        }

        // Weapons are found by their Id field, not by list position, and only the first matching
        // row is used.
        for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
        {
            if (DataManager._Instance.weapon[i].Id == weaponId)
            {
                if (DataManager._Instance.weapon[i].ZModel != null)
                {
                    // ZModel is loaded from Resources and hung on the right-hand bone (the
                    // WeaponRig child of Body); FModel below goes on the WeaponLeft bone. Both
                    // copies take the player root's rotation rather than the bone's.
                    GameObject Tool = Instantiate(Resources.Load(DataManager._Instance.weapon[i].ZModel)) as GameObject;
                    Tool.name = "WeaponR";
                    Tool.transform.name = "WeaponR";
                    Tool.transform.SetParent(UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponRig).transform);
                    Tool.transform.position = UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponRig).transform.position;
                    Tool.transform.rotation = UiManager._Instance.player.transform.rotation;

                }
                if (DataManager._Instance.weapon[i].FModel != null)
                {
                    GameObject Tool = Instantiate(Resources.Load(DataManager._Instance.weapon[i].FModel)) as GameObject;
                    Tool.name = "WeaponL";
                    Tool.transform.name = "WeaponL";
                    Tool.transform.SetParent(UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponLeft).transform);
                    Tool.transform.position = UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponLeft).transform.position;
                    Tool.transform.rotation = UiManager._Instance.player.transform.rotation;

                }

                break;
            }
        }
    }



    /// <summary>
    /// Same steps as HoldWeapon but reads the tool table; the spawned objects get the same WeaponR
    /// and WeaponL names, so a held tool and a held weapon share those two names under the hand
    /// bones.
    /// </summary>
    public static void HoldTool(int toolId)
    {
        PutDownHold();

        if (toolId == 1)
        {
            return;
        }

        for (int i = 0; i < DataManager._Instance.tool.Count; i++)
        {
            if (DataManager._Instance.tool[i].Id == toolId)
            {
                if (DataManager._Instance.tool[i].ZModel != null)
                {
                    GameObject Tool = Instantiate(Resources.Load(DataManager._Instance.tool[i].ZModel)) as GameObject;
                    Tool.name = "WeaponR";
                    Tool.transform.name = "WeaponR";
                    Tool.transform.SetParent(UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponRig).transform);
                    Tool.transform.position = UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponRig).transform.position;
                    Tool.transform.rotation = UiManager._Instance.player.transform.rotation;

                }
                if (DataManager._Instance.tool[i].FModel != null)
                {
                    GameObject Tool = Instantiate(Resources.Load(DataManager._Instance.tool[i].FModel)) as GameObject;
                    Tool.name = "WeaponL";
                    Tool.transform.name = "WeaponL";
                    Tool.transform.SetParent(UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponLeft).transform);
                    Tool.transform.position = UiManager._Instance.player.transform.Find("Body").transform.Find(UiManager._Instance.WeaponLeft).transform.position;
                    Tool.transform.rotation = UiManager._Instance.player.transform.rotation;

                }
                break;
            }
        }
    }
    //玩家是否符合解锁条件
    public static bool PlayerTalentWork(int lv)
    {
        // Finds the study row whose Id equals lv, then the player's talent row whose ID equals
        // that study row's Type, and compares levels. If the study row is missing, or the player
        // has no talent of that Type, the result is false.
        for (int i = 0; i < DataManager._Instance.study.Count; i++)
        {
            if (DataManager._Instance.study[i].Id == lv)
            {
                for (int j = 0; j < UiManager._Instance.playerdata.Talentdata.Count; j++)
                {
                    if (UiManager._Instance.playerdata.Talentdata[j].ID == DataManager._Instance.study[i].Type)
                    {
                        // The requirement passes when the talent level is at least the study
                        // level: study Lv 3 with talent Lv 2 gives false, with talent Lv 3 or 4
                        // gives true.
                        if (DataManager._Instance.study[i].Lv > UiManager._Instance.playerdata.Talentdata[j].Lv)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                break;
            }
        }
        return false;
    }
    public static bool PlayerToolCut(int toolId, int costDp)
    {
        // Tool id 0 passes at once, with no lookup and no change to the equipped tool.
        if (toolId == 0)
        {
            return true;
        }
        // Only the account whose Id equals Curret.AcctonDataId is checked; if none matches, the
        // loop ends and the call returns false.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                // When the asked tool differs from the equipped one, it becomes the equipped tool
                // only if the account owns it (it appears in AcctonTool); an unowned tool leaves
                // the equipped tool unchanged and falls through to false.
                if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Tool != toolId)
                {
                    for (int j = 0; j < DataManager._Instance.Curret.AcctonData[i].AcctonTool.Count; j++)
                    {
                        if (DataManager._Instance.Curret.AcctonData[i].AcctonTool[j].Id == toolId)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Tool = toolId;
                            return true;
                        }

                    }
                }
                else
                {
                    // The tool is already equipped, so ownership is checked again and nothing is
                    // written.
                    for (int k = 0; k < DataManager._Instance.Curret.AcctonData[i].AcctonTool.Count; k++)
                    {
                        if (DataManager._Instance.Curret.AcctonData[i].AcctonTool[k].Id == toolId)
                        {
                            return true;
                        }
                    }
                }
                break;
            }
        }
        return false;
    }
    //耗损玩家体力
    public static void PlayerDeductEp(int CostEp)
    {
        // Stamina is only taken when enough is left; otherwise nothing is deducted at all. Power
        // 10 and cost 4 leaves 6, while power 5 and cost 8 leaves 5.
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= CostEp)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - CostEp;
        }
    }
    //消耗道具
    public static void PlayerCosProp(int PropId, int PropNum)
    {
        // propnum holds what is still owed while every stack with a matching Id is drained in list
        // order.
        int propnum = PropNum;
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == PropId)
            {
                // Worked case: owing 7 against a pack stack of 4 (Num 1) then a stack of 5 (Num
                // 2); the first stack goes to 0 and is removed, 3 stays owed, and the second drops
                // to 2 here before the loop stops.
                if (UiManager._Instance.playerdata.AcctonProp[i].Quantity >= propnum)
                {
                    UiManager._Instance.playerdata.AcctonProp[i].Quantity = UiManager._Instance.playerdata.AcctonProp[i].Quantity - propnum;
                    propnum = 0;
                    // A stack in a pack cell (Num 1 or more) that reaches 0 is removed from the
                    // list; a prop's own row (Num 0) stays at 0, so row i keeps holding prop i.
                    if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < 1 && UiManager._Instance.playerdata.AcctonProp[i].Num > 0)
                    {
                        UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[i]);
                    }
                    break;
                }
                else
                {
                    // The whole stack is used up and the rest is carried on to the next matching
                    // stack.
                    propnum = propnum - UiManager._Instance.playerdata.AcctonProp[i].Quantity;
                    UiManager._Instance.playerdata.AcctonProp[i].Quantity = 0;
                    if (UiManager._Instance.playerdata.AcctonProp[i].Num > 0)
                    {
                        UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[i]);
                        // Removal shifts later rows down one place, so the index steps back to
                        // look at the row that moved into slot i.
                        i--;
                    }

                }
            }
        }
        // A shortfall is only logged. The stacks already used up stay removed (a prop's own row at 0)
        // and are not restored.
        if (propnum > 0)
        {
            Debug.Log("背包道具不够");
        }

    }
    //场景转换
    public static void PlaHZ()
    {
        // The pet object is only destroyed when the archive records a pet, and the field is
        // cleared so later code sees no pet.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet != 0)
        {
            if (UiManager._Instance.Pet != null)
            {
                Destroy(UiManager._Instance.Pet);
                UiManager._Instance.Pet = null;
            }
        }
        // The position of Mnpc's first child is read before that child is destroyed, and becomes
        // both the saved place and the spawn point of the new model.
        float x = UiManager._Instance.Mnpc.transform.GetChild(0).gameObject.transform.position.x;
        float y = UiManager._Instance.Mnpc.transform.GetChild(0).gameObject.transform.position.y;
        float z = UiManager._Instance.Mnpc.transform.GetChild(0).gameObject.transform.position.z;
        UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = x;
        UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = y;
        UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = z;
        // Unity's Destroy takes effect at the end of the frame, so the old child still exists
        // during the rest of this call.
        Destroy(UiManager._Instance.Mnpc.transform.GetChild(0).gameObject);
        // Car 0 builds the character on foot; any other Car value builds a vehicle with the
        // character seated on it.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Car == 0)
        {
            // Here the tool table is indexed by the archive's Clothing, Weapon, Back and Car
            // values as list positions, not searched by Id, so those values must match row
            // positions in DataManager.tool.
            GameObject bodyo = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Clothing].ZModel)) as GameObject;
            GameObject bodyToolo = null;
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon > 0)
            {
                bodyToolo = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Weapon].ZModel)) as GameObject;

            }
            GameObject bodyBacko = null;
            if (UiManager._Instance.playerdata.AcctonArchive[0].Back > 0)
            {
                bodyBacko = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Back].ZModel)) as GameObject;

            }
            if (bodyo != null)
            {
                bodyo.name = "Body";
                bodyo.transform.name = "Body";
                bodyo.transform.SetParent(UiManager._Instance.Mnpc.transform);
                bodyo.transform.position = new Vector3(x, y, z);
                bodyo.transform.rotation = Quaternion.Euler(0, 90, 0);
                // Every body uses the Animator/Player controller; the Ride flag is false on foot
                // and true when seated on a vehicle.
                bodyo.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
                bodyo.GetComponent<Animator>().SetBool("Ride", false);
                if (bodyBacko != null)
                {
                    bodyBacko.name = "Back";
                    bodyBacko.transform.name = "Back";
                    bodyBacko.transform.SetParent(bodyo.transform.Find(UiManager._Instance.BackObj).transform);
                    bodyBacko.transform.position = bodyo.transform.Find(UiManager._Instance.BackObj).transform.position;
                    bodyBacko.transform.rotation = Quaternion.Euler(0, 90, 0);

                }
                if (bodyToolo != null)
                {
                    bodyToolo.name = "WeaponR";
                    bodyToolo.transform.name = "WeaponR";
                    bodyToolo.transform.SetParent(bodyo.transform.Find(UiManager._Instance.WeaponRig).transform);
                    bodyToolo.transform.position = bodyo.transform.Find(UiManager._Instance.WeaponRig).transform.position;
                    bodyToolo.transform.rotation = Quaternion.Euler(0, 90, 0);
                }
                // The TuanGo component is attached and switched off at once, so its Update does
                // not run until something enables it.
                bodyo.gameObject.AddComponent<TuanGo>();
                bodyo.gameObject.GetComponent<TuanGo>().enabled = false;
            }
        }
        else
        {
            // The vehicle branch spawns no weapon model, only the vehicle, clothing and back
            // items.
            GameObject Caro = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Car].ZModel)) as GameObject;
            GameObject bodyo = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Clothing].ZModel)) as GameObject;
            GameObject bodyBacko = null;
            if (UiManager._Instance.playerdata.AcctonArchive[0].Back > 0)
            {
                bodyBacko = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Back].ZModel)) as GameObject;

            }
            if (Caro != null)
            {
                Caro.tag = "Player";
                Caro.name = "Car";
                Caro.transform.name = "Car";
                Caro.transform.SetParent(UiManager._Instance.Mnpc.transform);
                Caro.transform.position = new Vector3(x, y, z);
                Caro.transform.rotation = Quaternion.Euler(0, 90, 0);
                if (bodyo != null)
                {
                    bodyo.tag = "Player";
                    bodyo.name = "Body";
                    bodyo.transform.name = "Body";
                    // For a vehicle row, FModel is used as the name of the child transform on the
                    // vehicle model that the body is seated under.
                    bodyo.transform.SetParent(Caro.transform.Find(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Car].FModel).transform);
                    bodyo.transform.position = Caro.transform.Find(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Car].FModel).transform.position;
                    bodyo.transform.rotation = Quaternion.Euler(0, 90, 0);
                    bodyo.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
                    bodyo.GetComponent<Animator>().SetBool("Ride", true);
                    bodyo.AddComponent<PlayerAction>();
                    if (bodyBacko != null)
                    {
                        bodyBacko.name = "Back";
                        bodyBacko.transform.name = "Back";
                        bodyBacko.transform.SetParent(bodyo.transform.Find(UiManager._Instance.BackObj).transform);
                        bodyBacko.transform.position = bodyo.transform.Find(UiManager._Instance.BackObj).transform.position;
                        bodyBacko.transform.rotation = Quaternion.Euler(0, 90, 0);
                    }
                }
                Caro.gameObject.AddComponent<TuanGo>();
                Caro.gameObject.GetComponent<TuanGo>().enabled = false;

            }
        }
    }
    //场景转换
    public static void PlayerHZ()
    {
        // The player's world position is saved into the archive before its children are replaced.
        UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = UiManager._Instance.player.transform.position.x;
        UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = UiManager._Instance.player.transform.position.y;
        UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = UiManager._Instance.player.transform.position.z;

        // Children named Laser, Li and Find are kept. Because Destroy is deferred, childCount does
        // not change during this loop, so counting up through the children visits each of them.
        for (int i = 0; i < UiManager._Instance.player.transform.childCount; i++)
        {
            if (UiManager._Instance.player.transform.GetChild(i).name != "Laser" && UiManager._Instance.player.transform.GetChild(i).name != "Li" && UiManager._Instance.player.transform.GetChild(i).name != "Find")
            {
                Destroy(UiManager._Instance.player.transform.GetChild(i).gameObject);
            }
        }
        // Mode 0 builds the player on foot and mode 1 builds the mount. Any other isplayerMount
        // value leaves the player with only the kept children and no new model.
        if (UiManager._Instance.isplayerMount == 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].isMount = false;
            // Body, back and weapons come from the helpers PlayerBody, PlayerBack and
            // PlayerWeapon; the weapon helper is called with 1 for the right hand and 2 for the
            // left.
            UnityEngine.GameObject body = PlayerBody(UiManager._Instance.playerdata.AcctonArchive[0].Clothing);//required
            UnityEngine.GameObject bodyBack = PlayerBack(UiManager._Instance.playerdata.AcctonArchive[0].Back);
            UnityEngine.GameObject bodyToolR = PlayerWeapon(UiManager._Instance.playerdata.AcctonArchive[0].Weapon, 1);
            UnityEngine.GameObject bodyToolL = PlayerWeapon(UiManager._Instance.playerdata.AcctonArchive[0].Weapon, 2);
            if (body != null)
            {
                body.tag = "Player";
                body.name = "Body";
                body.transform.name = "Body";
                body.transform.SetParent(UiManager._Instance.player.transform);
                body.transform.position = UiManager._Instance.player.transform.position;
                body.transform.rotation = UiManager._Instance.player.transform.rotation;
                body.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
                body.GetComponent<Animator>().SetBool("Ride", false);
                body.AddComponent<PlayerAction>();
                body.AddComponent<SphereCollider>();
                // The radius is divided by the body's own x scale so the trigger keeps a size of
                // 1.5 after scaling. At localScale 0.5 the local radius is 3, which that scale
                // brings back to 1.5.
                body.GetComponent<SphereCollider>().radius = 1.5f / body.transform.localScale.x;
                body.GetComponent<SphereCollider>().isTrigger = true;
                if (bodyBack != null)
                {
                    bodyBack.name = "Back";
                    bodyBack.transform.name = "Back";
                    bodyBack.transform.SetParent(body.transform.Find(UiManager._Instance.BackObj).transform);
                    bodyBack.transform.position = body.transform.Find(UiManager._Instance.BackObj).transform.position;
                    bodyBack.transform.rotation = UiManager._Instance.player.transform.rotation;
                }
                if (bodyToolR != null)
                {
                    bodyToolR.name = "WeaponR";
                    bodyToolR.transform.name = "WeaponR";
                    bodyToolR.transform.SetParent(body.transform.Find(UiManager._Instance.WeaponRig).transform);
                    bodyToolR.transform.position = body.transform.Find(UiManager._Instance.WeaponRig).transform.position;
                    bodyToolR.transform.rotation = UiManager._Instance.player.transform.rotation;
                }
                if (bodyToolL != null)
                {
                    bodyToolL.name = "WeaponL";
                    bodyToolL.transform.name = "WeaponL";
                    bodyToolL.transform.SetParent(body.transform.Find(UiManager._Instance.WeaponLeft).transform);
                    bodyToolL.transform.position = body.transform.Find(UiManager._Instance.WeaponLeft).transform.position;
                    bodyToolL.transform.rotation = UiManager._Instance.player.transform.rotation;
                }
            }
            // Walking speed comes from the saved archive value.
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().speed = UiManager._Instance.playerdata.AcctonArchive[0].speed;
            // The Find child's sphere radius becomes the MaxRange of the weapon whose Id equals
            // the equipped weapon; if no row matches, the radius keeps its previous value.
            for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
            {
                if (DataManager._Instance.weapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                {
                    UiManager._Instance.player.gameObject.transform.Find("Find").GetComponent<SphereCollider>().radius = DataManager._Instance.weapon[i].MaxRange;
                    break;
                }
            }
        }
        else if (UiManager._Instance.isplayerMount == 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].isMount = true;
            GameObject Car = PlayerCar(UiManager._Instance.playerdata.AcctonArchive[0].Car);//required
            GameObject body = PlayerBody(UiManager._Instance.playerdata.AcctonArchive[0].Clothing);//required
            GameObject bodyBack = PlayerBack(UiManager._Instance.playerdata.AcctonArchive[0].Back);
            // These defaults stay in use when no car row has the archived Car id; otherwise the
            // row's Ani names the controller and Hang names the seat transform.
            string Ani = "mount";
            string Hang = "Lmount";
            for (int i = 0; i < DataManager._Instance.car.Count; i++)
            {
                if (DataManager._Instance.car[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Car)
                {
                    Ani = DataManager._Instance.car[i].Ani;
                    Hang = DataManager._Instance.car[i].Hang;
                    Debug.Log(Ani);
                    break;
                }
            }
            if (Car != null)
            {
                Car.tag = "Player";
                Car.name = "Car";
                Car.transform.name = "Car";
                Car.transform.SetParent(UiManager._Instance.player.transform);
                Car.transform.position = UiManager._Instance.player.transform.position;
                Car.transform.rotation = UiManager._Instance.player.transform.rotation;
                // The vehicle's controller is loaded from Animator/<Ani>, and PlayerMountAi is
                // added to the vehicle, not to the body.
                Car.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", Ani));
                Car.AddComponent<PlayerMountAi>();
                if (body != null)
                {
                    body.tag = "Player";
                    body.name = "Body";
                    body.transform.name = "Body";
                    // The body hangs from the vehicle child named by Hang, so each vehicle model
                    // must contain a transform with that name.
                    body.transform.SetParent(Car.transform.Find(Hang).transform);
                    body.transform.position = Car.transform.Find(Hang).transform.position;
                    body.transform.rotation = UiManager._Instance.player.transform.rotation;
                    body.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(string.Format("{0}/{1}", "Animator", "Player"));
                    body.GetComponent<Animator>().SetBool("Ride", true);
                    body.AddComponent<PlayerAction>();
                    if (bodyBack != null)
                    {
                        bodyBack.name = "Back";
                        bodyBack.transform.name = "Back";
                        bodyBack.transform.SetParent(body.transform.Find(UiManager._Instance.BackObj).transform);
                        bodyBack.transform.position = body.transform.Find(UiManager._Instance.BackObj).transform.position;
                        bodyBack.transform.rotation = UiManager._Instance.player.transform.rotation;
                    }
                }
                // Mounted speed comes from the car row's Speen field, found by Id as before. If
                // the vehicle model failed to spawn, neither speed nor the Find radius is changed.
                for (int i = 0; i < DataManager._Instance.car.Count; i++)
                {
                    if (DataManager._Instance.car[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Car)
                    {
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().speed = DataManager._Instance.car[i].Speen;
                        break;
                    }
                }
                UiManager._Instance.player.gameObject.transform.Find("Find").GetComponent<SphereCollider>().radius = 1;
            }
        }
    }

    public static int PropNum(int str)
    {
        // Adds up the Quantity of every stack with this prop Id in the current account, so several
        // stacks count together: stacks of 3 and 5 give 8. With no current account or no matching
        // stack, the total is 0.
        int Codeem = 0;
        for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
        {
            if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[a].AcctonProp.Count; j++)
                {
                    if (DataManager._Instance.Curret.AcctonData[a].AcctonProp[j].Id == str)
                    {
                        Codeem += DataManager._Instance.Curret.AcctonData[a].AcctonProp[j].Quantity;
                    }
                }
                break;
            }
        }
        return Codeem;
    }
    public static bool PlayerPackMackNumber(int str, int Number)
    {
        // The count is taken only when the current account exists in the list; otherwise it stays
        // 0.
        int dewer = 0;
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {

                dewer = PropNum(str);
                break;
            }
        }
        // Holding 8 against a need of 10 gives false. A need of 0 or less passes even with none
        // held.
        if (dewer >= Number)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //升级
    public static void UpLv()
    {
        // A NewsPanel is spawned under the main Canvas with the text StrHin returns for 92, and
        // DataManager.LvUp runs after the panel is set up.
        GameObject GameName1 = Instantiate(Resources.Load("NewsPanel"), UiManager._Instance.Canvas.transform) as GameObject;
        GameName1.transform.Find("Bg/Text").GetComponent<UnityEngine.UI.Text>().text = StrHin(92);
        // Vector3.up puts the panel one unit above the canvas centre in the canvas's local space.
        GameName1.transform.localPosition = Vector3.up;
        DataManager._Instance.LvUp();
    }
    public static void BoxName(int en, GameObject Parent, int Name)
    {
        // An object keeps at most one label named ND. When one exists, its UPCanvasRota.isTime is
        // set to 2 and the call returns, so no new label is spawned and no hint is shown.
        for (int i = 0; i < Parent.transform.childCount; i++)
        {
            if (Parent.transform.GetChild(i).name == "ND")
            {
                Parent.transform.GetChild(i).transform.GetComponent<UPCanvasRota>().isTime = 2;
                return;
            }
        }
        GameObject Dialo = Instantiate(Resources.Load("UPCanvas"), Parent.transform) as GameObject;
        Dialo.name = "ND";
        Dialo.transform.name = "ND";
        // The label sits 1.5 world units above the parent and copies the main camera's rotation,
        // so it faces the view when spawned.
        Dialo.transform.position = new Vector3(Parent.transform.position.x, Parent.transform.position.y + 1.5f, Parent.transform.position.z);
        Dialo.transform.rotation = Camera.main.transform.rotation;
        // Dividing by the parent's lossy scale on each axis keeps the label at its prefab size in
        // the world: under a parent scaled 2, a local scale of 1 becomes 0.5, which shows as 1.
        Dialo.transform.localScale = new Vector3(Dialo.transform.localScale.x / Parent.transform.lossyScale.x, Dialo.transform.localScale.y / Parent.transform.lossyScale.y, Dialo.transform.localScale.z / Parent.transform.lossyScale.z);
        int propId = 0;
        // The building record is found by exact float equality between the grandparent's position
        // and the saved x, y and z, so the label only picks up a prop when the coordinates match
        // exactly.
        for (int j = 0; j < UiManager._Instance.playerdata.PlayerArchitecture.Count; j++)
        {
            if (Parent.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[j].x && Parent.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[j].y && Parent.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[j].z)
            {
                if (UiManager._Instance.playerdata.PlayerArchitecture[j].prop.Count <= 0)
                {
                    break;
                }
                for (int k = 0; k < UiManager._Instance.playerdata.PlayerArchitecture[j].prop.Count; k++)
                {
                    // Only the first prop whose Num is 1 is used; with no such prop, or no record,
                    // propId stays 0 and the label shows the plain name.
                    if (UiManager._Instance.playerdata.PlayerArchitecture[j].prop[k].Num == 1)
                    {
                        propId = UiManager._Instance.playerdata.PlayerArchitecture[j].prop[k].Id;
                        break;
                    }
                }
                break;
            }
        }
        // Both values of en show NBack, hide DBack, set the same text and add UPCanvasRota, so en
        // does not change the result.
        if (en == 0)
        {
            Dialo.transform.Find("NBack").gameObject.SetActive(true);
            if (propId == 0)
            {
                Dialo.transform.Find("NBack/NameShow").GetComponent<Text>().text = StrHin(Name);
            }
            else
            {
                // PropName gives a text number that goes through StrHin like Name, and the two
                // strings are joined with the prop's text first.
                Dialo.transform.Find("NBack/NameShow").GetComponent<Text>().text = StrHin(PropName(propId)) + StrHin(Name);
            }
            Dialo.transform.Find("DBack").gameObject.SetActive(false); Dialo.AddComponent<UPCanvasRota>();
        }
        else
        {
            Dialo.transform.Find("NBack").gameObject.SetActive(true);
            if (propId == 0)
            {
                Dialo.transform.Find("NBack/NameShow").GetComponent<Text>().text = StrHin(Name);
            }
            else
            {
                Dialo.transform.Find("NBack/NameShow").GetComponent<Text>().text = StrHin(PropName(propId)) + StrHin(Name);
            }
            Dialo.transform.Find("DBack").gameObject.SetActive(false);
            Dialo.AddComponent<UPCanvasRota>();
        }
        // Players below level 5 get a hint built from texts 89 and 90 each time a new label is
        // spawned.
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < 5)
        {
            HinPanel(StrHin(89) + StrHin(90));
        }
    }
    public static void NameDialogue(int en, GameObject Parent, int Name)
    {

        // A Build object whose BuildAi.Category is 98 gets no label and no hint.
        if (Parent.gameObject.tag == "Build")
        {
            if (Parent.gameObject.transform.GetComponent<BuildAi>().Category == 98)
            {
                return;
            }
        }
        // As in BoxName, an existing ND label has its isTime set to 2 and the call ends before any
        // hint.
        for (int i = 0; i < Parent.transform.childCount; i++)
        {
            if (Parent.transform.GetChild(i).name == "ND")
            {
                Parent.transform.GetChild(i).transform.GetComponent<UPCanvasRota>().isTime = 2;
                return;
            }
        }
        GameObject Dialo = Instantiate(Resources.Load("UPCanvas"), Parent.transform) as GameObject;
        Dialo.name = "ND";
        Dialo.transform.name = "ND";
        Dialo.transform.position = new Vector3(Parent.transform.position.x, Parent.transform.position.y + 1.5f, Parent.transform.position.z);
        Dialo.transform.rotation = Camera.main.transform.rotation;
        Dialo.transform.localScale = new Vector3(Dialo.transform.localScale.x / Parent.transform.lossyScale.x, Dialo.transform.localScale.y / Parent.transform.lossyScale.y, Dialo.transform.localScale.z / Parent.transform.lossyScale.z);
        if (en == 0)
        {
            Dialo.transform.Find("NBack").gameObject.SetActive(true);
            Dialo.transform.Find("NBack/NameShow").GetComponent<Text>().text = StrHin(Name);
            Dialo.transform.Find("DBack").gameObject.SetActive(false); Dialo.AddComponent<UPCanvasRota>();
        }
        else
        {
            Dialo.transform.Find("NBack").gameObject.SetActive(true);
            Dialo.transform.Find("NBack/NameShow").GetComponent<Text>().text = StrHin(Name);
            Dialo.transform.Find("DBack").gameObject.SetActive(false);
            Dialo.AddComponent<UPCanvasRota>();
        }
        // Below level 5 the hint depends on the tag: Enemy uses text 55, BuildD and Npc use 44,
        // Build uses 44 only when its BuildAi.isResponse is true, and Box uses 90.
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < 5)
        {
            if (Parent.gameObject.tag == "Enemy")
            {

                HinPanel(StrHin(89) + StrHin(55));
            }
            if (Parent.gameObject.tag == "BuildD")
            {

                HinPanel(StrHin(89) + StrHin(44));
            }
            if (Parent.gameObject.tag == "Npc")
            {

                HinPanel(StrHin(89) + StrHin(44));
            }
            if (Parent.gameObject.tag == "Build")
            {
                if (Parent.gameObject.transform.GetComponent<BuildAi>().isResponse == true)
                {
                    HinPanel(StrHin(89) + StrHin(44));
                }

            }
            if (Parent.gameObject.tag == "Box")
            {

                HinPanel(StrHin(89) + StrHin(90));
            }
        }
        // Below level 2, a Res object shows hint 17 only while the static counter tisnum is above
        // 0, and each showing lowers it by one, so the hint runs out.
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < 2)
        {
            if (Parent.gameObject.tag == "Res")
            {
                if (tisnum > 0)
                {

                    HinPanel(StrHin(89) + StrHin(17));
                    tisnum--;
                }
            }
        }
        // Fish and Dw hints are shown at any level whenever a new label is spawned.
        if (Parent.gameObject.tag == "Fish")
        {

            HinPanel(StrHin(89) + StrHin(30));
        }
        if (Parent.gameObject.tag == "Dw")
        {

            HinPanel(StrHin(89) + StrHin(77));
        }
    }
}
