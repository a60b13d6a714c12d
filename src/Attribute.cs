/*
 * Holds the stats for one entity, mostly as floats: combat values, walk and run speeds, look, work
 * and attack ranges, and respawn settings. Category, Nation and DropId are floats here, Name is an
 * int and RebornType is a bool. Because this class is global, it hides System.Attribute, so custom
 * attribute classes must derive from System.Attribute by its full name.
 */
using Newtonsoft.Json;
 
public class Attribute
{
    public int Id;
    public float Category;
    public int AbilityId;
    public float Nation;
    public int Name;
    public float HP;
    public float Attack;	
    public float Defense;
    public float AttackSpeed;
	public float WalkSpeed;
	public float RunSpeed;
    public float LookRange;
	public float WorkRange;
	public float RebornTime;
	public float DropId;
    public float MaxAttRange;
    public float MinAttRange;
    public float Suffer;
    public bool RebornType;
}
