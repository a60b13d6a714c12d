/*
 * Holds GetIntID beside Id, a MapId, NpcId and Num, and a float position. Its rotation has four
 * components, X, Y, Z and W, matching a quaternion's layout.
 */
using Newtonsoft.Json;

public class MapPron
{

    public int GetIntID;
    public int Id;
	public int MapId ;
	public int NpcId ;
	public int Num ;
	
	public float PositionX ;
	public float PositionY ;
	public float PositionZ ;
	public float RotationX ;
	public float RotationY ;
	public float RotationZ ;
	public float RotationW ;
}
