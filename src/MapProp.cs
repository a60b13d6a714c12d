/*
 * A row with map, NPC, room, rebuild and book ids, a Go int and a long Bo. Data keeps these in its
 * AcctonCurretMap list.
 */
using Newtonsoft.Json;

public class MapProp
{
    public int GetIntID;
	public int Id ;
	public int RebId ;
	public int Type ;
	public int bookId ;
	public int Go ;
	public long Bo ;
	
	public int MapId ;
	public int NpcId ;
	public int Name ;
	
	public int RoomPn ;
	public int RoomID ;

}
