/*
 * AbiType maps an Id to a NameTX value. MapRandom holds a MapId, a RandomType, an NpcId with its
 * NpcNum, and Origin and Land float triples.
 */
using Newtonsoft.Json;
public class AbiType
{
    public int Id;
    public int NameTX ;
}
public class MapRandom
{
	public int MapId;
	public int RandomType;
	public int NpcId ;
	public int NpcNum;
	public float OriginX ;
	public float OriginY;
	public float OriginZ ;
	public float LandX ;
	public float LandY;
	public float LandZ ;
}
