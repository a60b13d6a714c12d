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
    public static void AdLx(long Tbo)
    {
        throw new System.NotImplementedException("AdLx: issue 4");
    }
    public static void AdReb(int type, int Openid)
    {
        throw new System.NotImplementedException("AdReb: issue 4");
    }
    public static void PlayerHurt()
    {
        throw new System.NotImplementedException("PlayerHurt: issue 4/10");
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
        if (UiManager._Instance.Pet != null)
        {
            Destroy(UiManager._Instance.Pet);
            UiManager._Instance.Pet = null;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet != 0)
        {
            GameObject pet = Instantiate(Resources.Load(DataManager._Instance.tool[UiManager._Instance.playerdata.AcctonArchive[0].Pet].ZModel)) as GameObject;
            pet.transform.position = UiManager._Instance.Mnpc.transform.GetChild(0).position;
            pet.AddComponent<PetGo>();
            pet.GetComponent<PetGo>().Init();
            UiManager._Instance.Pet = pet;
        }
    }
    public static void GeneratePet(int PetId)
    {
        throw new System.NotImplementedException("GeneratePet: issue 10");
    }
    public static void PlayerFishing(int Id)
    {
        throw new System.NotImplementedException("PlayerFishing: issue 10");
    }
}
