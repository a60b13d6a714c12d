/*
 * A record with four float fields, SpotA to SpotD, under an Id. Because this class is global, an
 * unqualified Action refers to it rather than System.Action.
 */
using Newtonsoft.Json;

public class Action
{
    public int Id;
	public float SpotA;	
    public float SpotB;
    public float SpotC;	
    public float SpotD;
}
