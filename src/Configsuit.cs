/*
 * Declares record classes that mostly share one head: Id, Type, NameTX, IconId, TipsTX, ShowTX and
 * State, plus model names as strings. Each class adds only the fields its kind needs. Music is the
 * exception: it holds just an Id, a Type and a string Name.
 */
using Newtonsoft.Json;
public class Music
{
	public int Id ; 
	public int Type ; 
	public string Name ; 
}
public class Suit
{
    public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public string Model;
    public int TipsTX;
    public int ShowTX;
    public int State;

}
/// <summary>
/// Adds a float Speen and two strings, Ani and Hang, to the shared shape. Pet also carries Speen,
/// plus PetExtent.
/// </summary>
public class Car
{
    public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public string Model;
    public float Speen;
    public int TipsTX;
    public int ShowTX;
    public int State;
    public string Ani;
    public string Hang;

}
public class Pet
{
    public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public string Model;
    public float Speen;
    public int TipsTX;
    public int ShowTX;
    public int State;
    public int PetExtent;
}
public class Back
{
    public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public string Model;
    public int TipsTX;
    public int ShowTX;
    public int State;

}
/// <summary>
/// Splits its model into ZModel and FModel strings, as Tool does. Its MinRange and MaxRange are
/// floats like Archive's MinAttRange and MaxAttRange.
/// </summary>
public class Weapon
{
	public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public string ZModel;
    public string FModel;
    public int TipsTX;
    public int ShowTX;
    public int MaxDp;
    public int PropId;
    public int PropNum;
	public int Hurt;
    public float MinRange;
    public float MaxRange;
    public int State;

}

public class Tool
{
    public int Id;
    public int Type;
    public int NameTX;
    public int IconId;
    public string ZModel;
    public string FModel;
    public int TipsTX;
    public int ShowTX;
    public int MaxDp;
    public int State;
}

/// <summary>
/// Has no model string. It holds six fixed lettered id/quantity pairs, PropAId/PropAQTY to
/// PropFId/PropFQTY, which is the same layout Item uses.
/// </summary>
public class Book
{
    public int Id;
    public int  Type; 
	public int  IconId; 
	public int  NameTX ;
    public int MinP;
    public int MaxP;
    public int BuiNum;
    public int BuiMJ;
    public int State;
    public int Cn;
    public int PropAId;
    public int PropAQTY;
    public int PropBId;
    public int PropBQTY;
    public int PropCId;
    public int PropCQTY;
    public int PropDId;
    public int PropDQTY;
    public int PropEId;
    public int PropEQTY;
    public int PropFId;
    public int PropFQTY;
    public int BuildIcon;
    public int PropTime;
    public int PropEp;
    public int TalentA;
    public int TalentB;
    public int FriendC;
    public int FriendD;
}
/// <summary>
/// Group is declared before Id. UiX and UiY are ints, and PreAId and PreBId give two fixed slots.
/// </summary>
public class Tree
{
    public int Group;
    public int Id;
    public int NameTX;
    public int IconId;
    public int TipsTX;
    public int ShowTX;
    public int UiX;
    public int UiY;
    public int PreAId;
    public int PreBId;
    public int State;
    public int PropId;
    public int PropQTY;
}
