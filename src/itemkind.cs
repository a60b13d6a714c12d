/*
 * A record with an Id, an integer Name and an IconId.
 */
using Newtonsoft.Json;
public class itemkind
{
    public int Id;
    public int Name;
    public int IconId;
}
