/*
 * Defines Data, one object that gathers a whole save. It has a few header fields plus one list for
 * each kind of record, using the small classes below along with Archive, Map, MapProp and
 * Completed. Every list starts empty through its field initializer, so a newly built Data has no
 * null collections and callers can Add to any of them directly. The records themselves are flat
 * entries keyed by Id, mostly with a state, level, count or quantity. Architecture is the only one
 * of them that nests its own list.
 */
using System.Collections.Generic;

public class Data
{

    public int Id;
    public int Type;
    public string DaName;

    public int MapId;
    public int AcctonMapId;
    public int Face;
     
    /// <summary>
    /// Holds MapProp rows, separate from AcctonMap, which holds Map records.
    /// </summary>
    public List<MapProp> AcctonCurretMap = new List<MapProp>();

    /// <summary>
    /// This is a list rather than a single Archive, and nothing here limits how many entries it
    /// holds.
    /// </summary>
    public List<Archive> AcctonArchive = new List<Archive>();
    public List<Map> AcctonMap = new List<Map>();
    public List<AcctonSuit> AcctonSuit = new List<AcctonSuit>();
    public List<AcctonWeapon> AcctonWeapon = new List<AcctonWeapon>();
    public List<AcctonCar> AcctonCar = new List<AcctonCar>();
    public List<AcctonPet> AcctonPet = new List<AcctonPet>();
    public List<AcctonBack> AcctonBack = new List<AcctonBack>();
    public List<AcctonTool> AcctonTool = new List<AcctonTool>();
    public List<AcctonBook> AcctonBook = new List<AcctonBook>();
    public List<AcctonTree> AcctonTree = new List<AcctonTree>();
    public List<AcctonProp> AcctonProp = new List<AcctonProp>();
    public List<AcctonLevel> AcctonLevel = new List<AcctonLevel>();
    public List<PlayerBuff> PlayerBuff = new List<PlayerBuff>();
    public List<Architecture> PlayerArchitecture = new List<Architecture>();
    public List<PlayrTask> PlayrTask = new List<PlayrTask>();
    public List<PlayerPloat> PlayerPlot = new List<PlayerPloat>();
    public List<PlayerReBuil> PlayerReBuil = new List<PlayerReBuil>();
    public List<StorageNumber> PlayerStorageNumber = new List<StorageNumber>();
    public List<TypeStorageNumber> PlayerTypeStorageNumber = new List<TypeStorageNumber>();
    public List<TalentData> Talentdata = new List<TalentData>();
    public List<Completed> completed = new List<Completed>();
    public List<FriendData> Frienddata = new List<FriendData>();
    public List<PetGrid> petGrid = new List<PetGrid>();
    public List<ShopInn> shopinn = new List<ShopInn>();

	public List<MapPn> mapPn = new List<MapPn>();
    public List<MailData> maildata=new List<MailData>();
    public List<MyFamily> myfamily =new List<MyFamily>();
    public List<TrackP> mytrack =new List<TrackP>();

    /// <summary>
    /// Sets only the four header fields, with Name going to DaName. MapId and AcctonMapId stay 0
    /// and every list stays empty until filled after construction.
    /// </summary>
    public Data(int Id,int Type, string Name,int Face)
    {
        this.Id = Id;
        this.Type = Type;
        this.DaName = Name;
        this.Face = Face;
    }

}
public class ShopP
{
    public int Id;
}
public class TrackP
{
	public int Id;
	public int Num;
}
public class MapPn
{
	public int Id; 
	public int Num ; 
}
public class MyFamily
{
	public int Id;
	public int state;
	public int buff;
	public int Prop;
	public int PropN;
}
public class MailData
{
	public int Id; 
	public int state ; 
	public int orderNum;
}

public class ShopInn
{
	public int Id;
	public int NpcId;
	public int State;
	public int Index;
	public int OrderDishes;
	public int T;
}
public class RecordMaterials
{
}

public class PetGrid
{
	public int Id;
	public int Quantity;
	public int Number;
}
public class FriendData
{
	public int Id;
	public int Lv;
	public int Exp;
	public int AskId;
	public int Xin;
}
public class TalentData
{
	public int ID;
	public int Lv;
	public int Exp;
}

public class PlayerReBuil
{
	public int ID;
	public int Category;
}

public class PlayerPloat
{
	public int ID;
}
public class StorageNumber
{
	public int Id;
	public int Number;
}
public class TypeStorageNumber
{
	public int Id;
	public int Number;
}
public class PlayrTask
{
	public int Id;
	public int State;
	public int Number;
}
/// <summary>
/// Stores x, y, z and Rotx, Roty, Rotz as floats, along with Grid, Farm and making-progress fields.
/// UpTime is a double, while MakingTime, MakingObj and MakingNumberObj are ints.
/// </summary>
public class Architecture
{
	public int ID;
	public float x;
	public float y;
	public float z;
	public float Rotx;
	public float Roty;
	public float Rotz;
	public int Grid;
    public int Farm;
	public int isManufacture ; 
	public double UpTime;
	public int MakingTime;
	public int MakingObj ; 
	public int MakingNumberObj ; 
	/// <summary>
	/// Each Architecture gets its own list instance, so adding a prop to one never changes another.
	/// </summary>
	public List<AcctonProp> prop = new List<AcctonProp>();
}
public  class PlayerBuff
{
	public int Id;
}

public class AcctonSuit
{
	public int Id;
	public int Lv;
	public int State;
}

public  class AcctonWeapon
{
	public int Id;
	public int Lv;
	public int State;
}
public  class AcctonCar
{
	public int Id;
	public int State;
}
public  class AcctonPet
{
	public int Id;
	public int State;
}
public  class AcctonBack
{
	public int Id;
	public int Lv;
	public int State;
}
/// <summary>
/// Carries Id and Lv but no State, unlike AcctonSuit, AcctonWeapon and AcctonBack.
/// </summary>
public  class AcctonTool
{
	public int Id;
	public int Lv;
}
public  class AcctonBook
{
	public int Id;
		public int state;
		public int lv;
}

public class AcctonTree
{
	public int Id;
	public int state;
}

/// <summary>
/// Keeps both Quantity and Num. PetGrid likewise pairs Quantity with Number.
/// </summary>
public class AcctonProp
{
	public int Id;
	public int Quantity;
	public int Num;
}

public class AcctonLevel
{
	public int Id;
	public int isActivate;
}
/// <summary>
/// ObjectId is an int while SceneryId is a string. Max is declared before Min, and nothing orders
/// them.
/// </summary>
public class Scenery
{
	public int ObjectId ; 
	public string SceneryId ; 
	public int Max ; 
	public int Min ; 
}
