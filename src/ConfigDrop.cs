/*
 * Declares three record types. Drop pairs a Ratio with a ProductId and an int Bo. DropNpc pairs a
 * Ratio with an NpcId. Product carries PropId, Amount and Ratio along with RoomId and BuId.
 */
using Newtonsoft.Json;

public class Drop
{
    public int Id;
    public int Ratio;
    public int ProductId;
    public int Bo;
}

public class DropNpc
{
    public int Id;
    public int Type;
    public int Ratio;
    public int NpcId;
}

public class Product
{
  public int Id ;
	public int Type ;
	public int PropId ;
	public int Amount ;
	public int Ratio ;
	public int RoomId ;
	public int BuId ;
	public int Name ;
	public int Icon ;

}
