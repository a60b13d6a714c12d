/*
 * Holds a MapId, an NpcId and a float position, but only three rotation values, unlike MapPron's
 * four. It adds State, a ShopA string, ConID and bookId.
 */
using Newtonsoft.Json;

public class MapReB
{
	public int Id; 
	public int MapId ;

	public int NpcId ;
	
	public float PositionX ;
	public float PositionY ;
	public float PositionZ ;
	public float RotationX ;
	public float RotationY ;
	public float RotationZ ;

	public int State;
	public string ShopA ;
	public int ConID ;
	public int  bookId;
}
