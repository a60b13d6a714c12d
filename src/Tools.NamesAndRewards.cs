using System.Collections.Generic;
using UnityEngine;

public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// Folder of the accounts file Accout.txt: the device's persistent storage.
    /// </summary>
    public static string AccountStr
    {
        get { return Application.persistentDataPath; }
    }
    /// <summary>
    /// Band of the next gold popup, cycling 1 to 4 (HinPropPanel).
    /// </summary>
    public static int Gain = 1;
    /// <summary>
    /// How many more "resource" hints a player below level 2 is shown.
    /// </summary>
    public static int tisnum = 3;
    /// <summary>
    /// Crash number handed to the next generated object.
    /// </summary>
    public static int tad;

    /// <summary>
    /// 道具名字: the language id of a prop's name, 0 when no prop row has this id.
    /// </summary>
    public static int PropName(int PropId)
    {
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == PropId)
            {
                return DataManager._Instance.prop[i].NameTX;
            }
        }
        return 0;
    }
    /// <summary>
    /// 道具图标: the icon id of a prop, 0 when no prop row has this id.
    /// </summary>
    public static int PropIcon(int PropId)
    {
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == PropId)
            {
                return DataManager._Instance.prop[i].IconId;
            }
        }
        return 0;
    }
    /// <summary>
    /// 属性名字: the language id of an ability type's name.
    /// </summary>
    public static int AbiTypeName(int AtId)
    {
        for (int i = 0; i < DataManager._Instance.abitype.Count; i++)
        {
            if (DataManager._Instance.abitype[i].Id == AtId)
            {
                return DataManager._Instance.abitype[i].NameTX;
            }
        }
        return 0;
    }
    /// <summary>
    /// NPC名字: the language id of the name of the friend NPC with this NpcId.
    /// </summary>
    public static int PlayerName(int NpcId)
    {
        for (int i = 0; i < DataManager._Instance.friend.Count; i++)
        {
            if (DataManager._Instance.friend[i].NpcId == NpcId)
            {
                return DataManager._Instance.friend[i].NpcName;
            }
        }
        return 0;
    }
    /// <summary>
    /// Short money text (999, 1K, 2M …).
    /// </summary>
    public static string Xians(long bo)
    {
        return ShopNpcMove.Xians(bo);
    }
    /// <summary>
    /// 得到金币: adds coins to the save and shows the new balance.
    /// </summary>
    public static void BoNShow(long bo)
    {
        UiManager._Instance.playerdata.AcctonArchive[0].Bo += bo;
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
    }
    /// <summary>
    /// 花费金币: takes coins from the save and shows the new balance.
    /// </summary>
    public static void BoTShow(long bo)
    {
        UiManager._Instance.playerdata.AcctonArchive[0].Bo -= bo;
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
    }
    /// <summary>
    /// 离线收益(广告): the offline earnings Tbo for a watched ad, ten times the plain claim as the
    /// other ad rewards give (DiePanelCtrl.AGo), shown and saved.
    /// </summary>
    public static void AdLx(long Tbo)
    {
        BoNShow(Tbo * 10);
        HinPanel(DataManager._Instance.language[43].StrShow);
        UpdateAccount(DataManager._Instance.Curret);
    }
    /// <summary>
    /// 广告重建: restores landmark step Openid (matrix row Openid - 1) for a watched ad as
    /// ReBuildPanelCtrl.BoReb does for coins: the next step, the camera on the row's room, the
    /// row's reward, the save, the restored model under Troot and the main panel's restore
    /// button. type is the ad's dreamType (2).
    /// </summary>
    public static void AdReb(int type, int Openid)
    {
        Matrix row = DataManager._Instance.matrix[Openid - 1];
        UiManager._Instance.playerdata.AcctonArchive[0].NOpId++;
        UiManager._Instance.playerdata.completed[row.ReBID].Npcid = row.NpcId;
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid != row.MapId)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = row.MapId;
            UiManager._Instance.MGC.transform.position = new Vector3(DataManager._Instance.mapreb[row.MapId].PositionX, DataManager._Instance.mapreb[row.MapId].PositionY, DataManager._Instance.mapreb[row.MapId].PositionZ);
            UiManager._Instance.MainPanelManager.MainPanelctrl.ShowMn();
        }
        if (row.Type == 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].LV += row.Ep;
        }
        else if (row.Type == 2)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].MaxLV -= row.Ep;
            UiManager._Instance.MainPanelManager.MainPanelctrl.InitC();
        }
        else if (row.Type == 3)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].GridNumber += row.Ep;
        }
        else if (row.Type == 4)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].MCar += row.Ep;
            UiManager._Instance.MainPanelManager.MainPanelctrl.InitB();
        }
        else if (row.Type == 5)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower += row.Ep;
            UiManager._Instance.MainPanelManager.MainPanelview.EpMax.text = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
        }
        else if (row.Type == 6)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Mw += row.Ep;
        }
        UpdateAccount(DataManager._Instance.Curret);
        for (int i = 0; i < UiManager._Instance.Troot.transform.childCount; i++)
        {
            if (UiManager._Instance.Troot.transform.GetChild(i).gameObject.transform.name == row.ReBID.ToString())
            {
                GameObject go = UiManager._Instance.Troot.transform.GetChild(i).gameObject;
                RestoreToModel(go, row.NpcId, 4, 0);
                Destroy(go.gameObject);
                break;
            }
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.OpBo();
        UiManager._Instance.MainPanelManager.MainPanelctrl.ShowBtn();
    }
    /// <summary>
    /// A strike on the player, dealt as an enemy's melee hit deals it: attack minus the player's
    /// Defense, at least 1, shown over the player, who may die of it.
    /// </summary>
    public static void PlayerInjured(GameObject player, int attack)
    {
        int Num;

        if (attack > UiManager._Instance.playerdata.AcctonArchive[0].Defense)
        {
            Num = attack - UiManager._Instance.playerdata.AcctonArchive[0].Defense;
        }
        else
        {
            Num = 1;
        }

        UiManager._Instance.playerdata.AcctonArchive[0].Hp -= Num;
        player.GetComponent<PlayerMoveAi>().Hp = UiManager._Instance.playerdata.AcctonArchive[0].Hp;

        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Tools.SubtractHp(player.transform.position, Num, 1);
        Tools.Dieing();
    }
    /// <summary>
    /// 玩家伤害: the attack the player's level and weapon give, as a level-up sets it.
    /// </summary>
    public static void PlayerHurt()
    {
        Level le = PlayerLvMaxExp(UiManager._Instance.playerdata.AcctonArchive[0].LV);
        UiManager._Instance.playerdata.AcctonArchive[0].Attack = le.Att;
        for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
        {
            if (DataManager._Instance.weapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Attack = le.Att + DataManager._Instance.weapon[i].Hurt;
                break;
            }
        }
    }
    /// <summary>
    /// 背包能否放下: true when Number of PropId fit in the bag as PlayerGatherTWO fills it, in the
    /// room left on its stacks and in the free slots (1 to GridNumber).
    /// </summary>
    public static bool PutPackPropNum(int PropId, int Number)
    {
        int MaxQTY = -1;
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == PropId)
            {
                MaxQTY = DataManager._Instance.prop[i].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                break;
            }
        }
        if (MaxQTY < 0)
        {
            return false;
        }
        int Room = 0;
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == PropId && UiManager._Instance.playerdata.AcctonProp[i].Quantity < MaxQTY)
            {
                Room += MaxQTY - UiManager._Instance.playerdata.AcctonProp[i].Quantity;
            }
        }
        for (int i = 1; i <= UiManager._Instance.playerdata.AcctonArchive[0].GridNumber; i++)
        {
            bool Judge = false;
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
                Room += MaxQTY;
            }
        }
        return Room >= Number;
    }
    /// <summary>
    /// 生成宠物: the pet chosen in the save (AcctonArchive[0].Pet, a tool index) follows Mnpc's
    /// model; the one there before is removed, and Pet 0 leaves none.
    /// </summary>
    public static void MakePet()
    {
        // As PlaHZ: the pet is replaced only when the save has one. A pet row's id is the player's
        // pet (the wardrobe's, GeneratePet), not Mnpc's.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet != 0 && !DataManager._Instance.pet.Exists(x => x.Id == UiManager._Instance.playerdata.AcctonArchive[0].Pet))
        {
            if (UiManager._Instance.Pet != null)
            {
                Destroy(UiManager._Instance.Pet);
            }
            GameObject pet = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Pet].ZModel)) as GameObject;
            pet.transform.position = UiManager._Instance.Mnpc.transform.GetChild(0).position;
            pet.AddComponent<PetGo>();
            pet.GetComponent<PetGo>().Init();
            UiManager._Instance.Pet = pet;
        }
    }
    /// <summary>
    /// 生成宠物: the pet PetId appears at the player and follows it (PetGo); 0 sends the pet away.
    /// </summary>
    public static void GeneratePet(int PetId)
    {
        if (UiManager._Instance.Pet != null)
        {
            Destroy(UiManager._Instance.Pet);
            UiManager._Instance.Pet = null;
        }
        for (int i = 0; i < DataManager._Instance.pet.Count; i++)
        {
            if (DataManager._Instance.pet[i].Id == PetId)
            {
                GameObject pet = Instantiate(Resources.Load(DataManager._Instance.pet[i].Model)) as GameObject;
                pet.name = "Pet";
                pet.transform.position = UiManager._Instance.player.transform.position;
                pet.AddComponent<PetGo>();
                // Not PetGo.Init, which binds the pet to Mnpc's model: only some scenes hold one.
                pet.GetComponent<PetGo>().player = UiManager._Instance.player.transform;
                pet.GetComponent<PetGo>().IsOk = true;
                UiManager._Instance.Pet = pet;
                break;
            }
        }
    }
    /// <summary>
    /// 钓鱼: a catch at the fishing spot Id: one of its fish row's props (A to E, those set), MinN
    /// to MaxN of it, into the bag.
    /// </summary>
    public static void PlayerFishing(int Id)
    {
        for (int i = 0; i < DataManager._Instance.fish.Count; i++)
        {
            if (DataManager._Instance.fish[i].NpcId == Id)
            {
                List<int> props = new List<int>();
                foreach (int p in new int[] { DataManager._Instance.fish[i].PropA, DataManager._Instance.fish[i].PropB, DataManager._Instance.fish[i].PropC, DataManager._Instance.fish[i].PropD, DataManager._Instance.fish[i].PropE })
                {
                    if (p != 0)
                    {
                        props.Add(p);
                    }
                }
                PlayerGatherTWO(props[Random.Range(0, props.Count)], Random.Range(DataManager._Instance.fish[i].MinN, DataManager._Instance.fish[i].MaxN + 1));
                break;
            }
        }
    }
}
