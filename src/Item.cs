/*
 * A record with Type, NameTX, KindId, IconId, ObjectId and Aera, then six fixed lettered pairs
 * from PropAId/PropAQTY to PropFId/PropFQTY. It ends with a Quota and a BookId.
 */
using Newtonsoft.Json;
public class Item
{
    public int Id;
    public int Type;
    public int NameTX;
    public int KindId;
    public int IconId;
    public int ObjectId;
    public int Aera;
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
    public int Quota;
    public int BookId;

}
