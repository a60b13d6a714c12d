/*
 * Holds a player save as public fields: identity, resources, level and experience, equipment and
 * shortcut slots, combat stats, position, settings and assorted counters. The one constructor
 * takes a name, three resource amounts, three float settings and a grid number. It sets every
 * other field to a fixed starting value, so each new Archive begins in the same state. Account is
 * the only field it leaves alone, so it stays at the C# default of 0 unless assigned after
 * construction.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
public class Archive
{
    public int Account;  
    public string PlayerName;  
    public long Bo;  
    public int MCar;  
    public int NCar;
    public int MPp;  
    public int NPp ; 
    public int NOpId;  
    public int NBuId;
    public int NPpId ; 
    public long Mbo;  
    public int Lxpp;  
    public float Sxd;  
    public int Food;  
    public int Ore;  
    public int Wood ;
    public int Gold;  
    public int Lks ; 
    public int MaxLV ;
    public int LV ; 
    public int Kqlx ;  
    public int Crystal;
    public int Mw ; 
    public int McDx ;
    public int Cn ; 
    public int Ch; 
    public int Exp;  
    public int MaxExp ; 
    public float Music ; 
    public float Light; 
    public float Sound ;
    public int WeaponType;
    public int Weapon;  
    public int WeaponRig ; 
    public float MinAttRange;  
    public float MaxAttRange;  
    public int Car;  
    public int Pet;  
    public int Petgrid ; 
    public int Tool;  
    public int Back;  
    public int Clothing;  
    public int ShortcutA;  
    public int ShortcutB;  
    public int Hp ; 
    public int MaxHp;  
    public int PlayerPower;  
    public int MaxPlayerPower;  
    public int Attack;  
    public int Defense;  

    public float PlaceX;  
    public float PlaceY;  
    public float PlaceZ; 
    public float speed ; 
    public string PlayerSence ; 
    public int GridNumber ; 
    public bool isMount ; 
	public int ShortcutAGrid ; 
	public int ShortcutBGrid ; 
	public int GuideId ; 
	public int GuidePar ; 
	public int Skill ; 
	public DateTime ByTime ; 
	public int Eff ; 
	public int DorN ; 
	public int MaxPile ; 
	public int DjMaxNum ; 
	public int onMet ; 
	public int toMID ; 
	public int Tra ; 
	public int ReBid ;
	public int RoomId ;

    /// <summary>
    /// Copies the eight arguments into their fields, with Name going to PlayerName. All other
    /// fields get hard-coded starting values.
    /// </summary>
    public Archive(string Name,  int Wood, int Gold, int Crystal, float Music, float Light, float Sound,int GridNumber)
    {
        this.PlayerName = Name;
        this.Wood = Wood;
        this.Gold = Gold;
        this.Crystal = Crystal;
        this.Music = Music;
        this.Light = Light;
        this.Sound = Sound;
        this.GridNumber = GridNumber;
        // Food and Ore are not parameters, so they start at 0 even though Wood, Gold and Crystal
        // come from the caller.
        this.Food = 0;
        this.Ore = 0;
        this.LV = 1;
        // MaxHp, Defense, Hp and MaxExp start at 0 while LV starts at 1 and MaxLV at 8. They stay
        // 0 unless code run after construction sets them.
        this.MaxHp = 0;
        this.Defense = 0;
        this.Hp = 0;
        // Power starts full, with PlayerPower equal to MaxPlayerPower at 200.
        this.MaxPlayerPower = 200;
        this.PlayerPower = 200;
        this.Attack = 40;
        this.isMount = false;
        this.MaxExp = 0;
        this.MaxLV = 8;
        this.Exp = 0;
        this.Mw = 1;
        this.Cn = 0;
        this.Ch = 301;
        this.Weapon = 0;
        this.WeaponRig = 0;
        // The starting attack range runs from 0.5 to 1, so MinAttRange begins below MaxAttRange.
        this.MinAttRange = 0.5F;
        this.MaxAttRange = 1F;
        this.Car = 0;
        this.Pet = 0;
        this.Tool = 0;
        this.Back = 0;
        this.Clothing = 4;
        // Shortcut A holds 0 in grid 0 and shortcut B holds -1 in grid 1. The -1 differs from the
        // 0 used by Weapon, Car, Pet, Tool and Back.
        this.ShortcutA = 0;
        this.ShortcutAGrid = 0;
        this.ShortcutBGrid = 1;
        this.ShortcutB = -1;
        // The start position is (60, 2, 50), paired with the PlayerSence value "Main".
        this.PlaceX = 60;
        this.PlaceY = 2;
        this.PlaceZ = 50;
        this.PlayerSence = "Main";
        this.Petgrid = 0;
        this.speed = 5;
        this.GuideId = 1;   
        this.GuidePar = 0;
        this.Skill = 0;
        this.WeaponType = 1;
        this.Eff = 0;
        this.DorN = 0;
        this.MaxPile = 0;
        this.DjMaxNum = 0;
        this.onMet = 0;
        this.toMID = 0;
        this.Tra = 0;
        this.ReBid = 1;
        this.RoomId = 1;
        this.Bo = 60;
        this.MCar = 3;
        this.NCar = 0;
        this.MPp = 12;
        this.NPp = 0;
        this.NOpId = 1;
        this.NBuId = 1;
        this.NPpId = 1;
        this.Lxpp = 0;
        // ByTime gets a fixed timestamp instead of DateTime's default minimum value.
        this.ByTime =new DateTime(1998, 6, 6, 6, 6, 6);
        this.Sxd = 1;
        this.Lks = 0;
        this.Mbo = 32;
        this.Kqlx = 0;
        this.McDx = 0;
    }
}
