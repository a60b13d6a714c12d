/*
 * Declares many record classes that hold only public fields and no methods. Each is a passive row
 * of ints, floats, strings or longs that other code reads and writes. Several shapes repeat across
 * them: an Id key, Min/Max bound pairs, NPC and prop ids with counts, and fixed lettered slots
 * instead of lists. None of these classes validates its values or keeps a Min at or below its Max.
 */
using Newtonsoft.Json;

/// <summary>
/// Groups a Type with text and icon ids, a MaxQTY, Hp, Ep and Exp values, a BuffId, separate Gold
/// and Money ints, a DropId, a Vacancy and a CallNpcId.
/// </summary>
public class Prop
{
    public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public int TipsTX;
    public int ShowTX;
    public int MaxQTY;
    public int Hp;
    public int Ep;
    public int Exp;
    public int BuffId;
    public int Gold;
    public int Money;
    public int DropId;
    public int Vacancy;
    public int CallNpcId;
}

/// <summary>
/// Each row gives the Exp, Ep, Att and Hp values for one Lv. Nothing here requires the rows to be
/// contiguous or sorted.
/// </summary>
public class Level
{

    public int Lv;
    public int Exp;
    public int Ep;
    public int Att;
    public int Hp;
}

public class Face
{
    public int Id;
    public int IconId;
}
/// <summary>
/// PosX, PosY and PosZ are ints, unlike the float coordinates in MapPron or InnWay, so fractional
/// positions cannot be stored. AreaO is a string.
/// </summary>
public class Convey
{
    public int Id;
    public int NpcId;
    public string AreaO;
    public int MapId;
    public int PosX;
    public int PosY;
    public int PosZ;
    public int Gold;
    public int ZdNpc;
    public int InId;
    public int OutId;
}
/// <summary>
/// Mixes many int fields, including ToolId, State, costs, prop output, rewards, drop ids and an int
/// Del, with Action and Sound strings.
/// </summary>
public class Toil
{
    public int Id;
    public int Type;
    public int NpcId;
    public int State;
    public int ToolId;
    public int Num;
    public int CostEp;
    public int CostTime;
    public int Study;
    public int PropId;
    public int PropQTY;
    public int Hp;
    public int Ep;
    public int BuffId;
    public int Exp;
    public int Gold;
    public int DropNpc;
    public int DropId;
    public int Del;
    public string Action;
    public string Sound;

}
/// <summary>
/// Inputs sit in four fixed slot pairs, InAP/InAPN to InDP/InDPN, with InNum beside them and
/// OutP/OutPN on the other side. Adding a fifth input means declaring new fields, not adding a list
/// entry.
/// </summary>
public class MakeGroup
{
	public int Id;
	public int Type ;
	public int Group ;
	public int InNum ;
	public int OutP ;
	public int OutPN ;
	public int MaxNum ;
	public int InAP ;
	public int InAPN ;
	public int InBP ;
	public int InBPN ;
	public int InCP ;
	public int InCPN ;
	public int InDP ;
	public int InDPN ;
	public int Time ;
	public int BookId;
	public int CostEp ;
	public int CostNum ;

}
public class WorldNpc
{
    public int Id;
    public int Type;
    public int Category;
    public int StructureId;

}
/// <summary>
/// Holds four fixed lettered triples, A to D, each a PropId, PropNum and Gold. There is no count
/// field, so each slot is read by its letter.
/// </summary>
public class Pedlar
{
    public int Id;
    public int Type;
    public int NpcId;
    public int APropId;
    public int APropNum;
    public int AGold;
    public int BPropId;
    public int BPropNum;
    public int BGold;
    public int CPropId;
    public int CPropNum;
    public int CGold;
    public int DPropId;
    public int DPropNum;
    public int DGold;

}
/// <summary>
/// MinLv and MaxLv bound a level range, and PassId and PassStep sit beside Id and Step. Area is a
/// string.
/// </summary>
public class Plot
{
    public int Id;
    public int Step;
    public int MinLv;
    public int MaxLv;
    public int PassId;
    public int PassStep;
    public int OpenType;
    public string Area;
    public int NpcId;
    public int NpcNum;
    public string PlotName;
}
/// <summary>
/// Because Task is a global class, unqualified lookup finds it before System.Threading.Tasks.Task.
/// Code that needs the library type must write its full name.
/// </summary>
public class Task
{
    public int Id;
    public int MinLv;
    public int MaxLv;
    public int PassId;
    public int OpenNpc;
    public int EndNpc;
    public int Type;
    public int Title;
    public int OnTX;
    public int OffTX;
    public int TipsTX;
    public int NpcId;
    public int NpcNum;
    public int Exp;
    public int Gold;
    public int PropId;
    public int PropNum;
    public int NpcIcon;
    public int NpcName;
    public int Loop;
}
public class Guide
{
    public int Id;
	public int Type;
	public int TiTX;
	public int TaTX;
	public int TipsTX;
    public int ObjId;
	public int Par;
    public int PropID;
}
/// <summary>
/// Maps an integer Id to the string StrShow.
/// </summary>
public class Language
{
    public int Id;
    public string StrShow;
}
/// <summary>
/// Uses the same naming as MakeGroup but has only one input slot, InAP/InAPN, beside OutP/OutPN.
/// </summary>
public class Farm
{
    public int Id;
    public int Type;
    public int OutP;
    public int OutPN;
    public int MaxNum;
    public int InAP;
    public int InAPN;
    public int Time;
    public int NpcId;
    public int CostEp;
    public int CostNum;
}
public class Feed
{
    public int Id;
	public int NpcId;
	public int OutP;
	public int OutPN;
	public int InP;
	public int InPN;
	public int Time;
	public int Name;
    public int Ep;
}
/// <summary>
/// Holds five fixed id slots, AId to EId, under one Id.
/// </summary>
public class NiuDan
{
    public int Id;
    public int AId;
    public int BId;
    public int CId;
    public int DId;
    public int EId;
}
/// <summary>
/// Px, Py and Pz are ints. The six Way fields come in g/b pairs: WgWay/WbWay, RgWay/RbWay and
/// SgWay/SbWay.
/// </summary>
public class Family
{
    public int Id;
	public int NameTX;
	public int ShowTX;
	public int CNpcID ;
	public int NpcID ;
	public int BedReB ;
	public int Bed ;
	public int RelaxReB ;
	public int Relax ;
	public int Buff ;
	public int RecGold ;
	public int PayGold ;
	public int State;
	public int WgWay ;
	public int WbWay ;
	public int RgWay ;
	public int RbWay ;
	public int SgWay ;
	public int SbWay ;
	public int Type ;
	public int Px ;
	public int Py ;
	public int Pz ;
	public int Tr ;

}
public class Famwork
{
    public int Id;
	public int PropId;
	public int MinN;
	public int MaxN;
}
/// <summary>
/// Has five fixed prop slots, PropA to PropE, with a MinN/MaxN pair. Famwork uses the same pair for
/// its single PropId.
/// </summary>
public class Fish
{
    public int Id;
	public int NpcId ;
	public int PropA ;
	public int PropB ;
	public int PropC ;
	public int PropD ;
	public int PropE ;
	public int MinN ;
	public int MaxN ;
}
/// <summary>
/// Stores its timing and speed values as floats (BoTime, SpeakTime, MSpeed, TSpeed). Move, Turn,
/// Look, Bgm and Ges are strings.
/// </summary>
public class Drama
{
    public int Id;
    public int Step;
    public float BoTime;
	public int ObjType ;
	public string Name ;
    public int NpcId;
	public int Speak ;
	public float SpeakTime ;
	
	public string Move ;
	public float MSpeed ;
	public string Turn ;
	public float TSpeed ;
	public string Look ;
	public string Bgm ;
	public string Ges ;
	public int Thing;

}
/// <summary>
/// Uses the same four-slot input layout as MakeGroup, plus Gold and Mw. Bo is a long here, as in
/// Archive and Matrix, while Drop declares Bo as an int.
/// </summary>
public class ReBuild
{
	public int Id ; 
	public int MapId;
	
	public int NpcIdA ; 
	public int NpcIdB ; 
	
	public int InNum;
	public int InAP ;
	public int InAPN ;
	public int InBP ;
	public int InBPN ;
	public int InCP ;
	public int InCPN ;
	public int InDP ;
	public int InDPN ;
	public int Gold;
	public long Bo;
	public int Mw;
	public int Type ; 
	public int Thing ; 

}
/// <summary>
/// MinId and MaxId form an id range for each map alongside RoomId.
/// </summary>
public class WMap
{
	public int Id; 
	
	public string MapName ; 
	public int NameTX ; 
	public int RexTX ; 
	
	public int RoomId; 
	
	public int MinId ; 
	public int MaxId ; 

}
/// <summary>
/// Pairs integer PosX, PosY and PosZ with a MapId, a ReBID and a long Bo.
/// </summary>
public class Matrix
{
	public int Id; 
	public int Type ; 
	public int NpcId ; 
	public int ReBID ; 
	public int MapId; 
	public int PosX ; 
	public int PosY ; 
	public int PosZ ; 
	public int Ep ; 
	public int Name ; 
	public int Icon ; 
	public int Show ; 
	public long Bo ; 
	public int Thing;

}
public class Completed
{
	public int Id;
	public int Npcid;
	public int State;
}
public class Friend
{
	public int Id;
	public int NpcId;
	public int NpcIcon;
	public int NpcName;
	public int MaxLv;
}
public class FriendAsk
{
	public int Id;
	public int Type;
	public int AskTX;
}
/// <summary>
/// Has an AskId next to its own Id, plus Ep, Exp and a Prop/PropN pair.
/// </summary>
public class FriendReply
{
	public int Id ;
	public int AskId ;
	public int Type ;
	public int ReplyTX ;
	public int Ep ;
	public int Exp ;
	public int Prop ;
	public int PropN ;
	public int AnswerTX;
}
/// <summary>
/// Has three lettered In slots and three Out slots, each an O/P pair, with InWay and OutWay ints.
/// </summary>
public class Inn
{
	public int Id ; 
	public int RebMapId ; 
	public int InWay ; 
	public int OutWay ; 
	public int InAO ; 
	public int InAP ; 
	public int InBO ; 
	public int InBP ; 
	public int InCO ; 
	public int InCP ; 
	public int OutAO ; 
	public int OutAP ; 
	public int OutBO ; 
	public int OutBP ; 
	public int OutCO ; 
	public int OutCP ; 
	public int Type ; 
}
public class InnGuest
{
	public int Id ; 
	public int NpcId ; 
	public int InnId ; 
}
public class InnOrder
{
	public int Id ; 
	public int NpcId ; 
	public int MinLv ; 
	public int MaxLv ; 
	public int MinFood ; 
	public int MaxFood ; 
}
/// <summary>
/// Holds float coordinates WayX, WayY and WayZ with a Type.
/// </summary>
public class InnWay
{
	public int Id ; 
	public float WayX ; 
	public float WayY ; 
	public float WayZ ; 
	public int Type ; 
}
public class InnMenu
{
	public int Id ; 
	public int PropId ; 
	public int PropNum ; 
	public int Gold ; 
	public int Time ; 
	public int Menu ; 
}

public class InnSug
{
	public int Id ; 
	public int PropId ; 
	public int PropNum ; 
	public int Gold ; 
}

/// <summary>
/// Holds two ranges, MinLv/MaxLv and MinLe/MaxLe.
/// </summary>
public class Letter
{
	public int Id ; 
	public int MinLv ; 
	public int MaxLv ; 
	public int MinLe ; 
	public int MaxLe ; 
}
