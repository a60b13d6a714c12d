/*
 * A map record with Type, Ride, text and icon ids, MapRes and BGM strings, integer MapX and MapZ,
 * and FaId and FaNpc.
 */
using Newtonsoft.Json;

public class Map
{

    public int Id;
    public int Type;
    public int Ride;
    public int NameTX;
    public int IconId;
    public int ShowTX;
    public string MapRes;
    public int MapX;
    public int MapZ;
    public string BGM;
    public int FaId;
    public int FaNpc;
}
