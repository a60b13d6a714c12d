/*
 * A record with an Id, a bool Type, and two float triples: SizeX to SizeZ and SiteX to SiteZ.
 */
using Newtonsoft.Json;
public class BoxCli
{
    public int Id;
    public bool Type;
    public float SizeX;
    public float SizeY;
    public float SizeZ;
    public float SiteX;
    public float SiteY;
    public float SiteZ;

}
