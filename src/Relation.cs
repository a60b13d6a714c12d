/*
 * Holds a string Name, an Id, a bool Nation, a Type and a CMin/CMax pair. Nation is a bool here
 * but a float in Attribute.
 */
using Newtonsoft.Json;

public class Relation
{
    public string Name;
    public int Id;
    public bool Nation;
    public int Type;
    public int CMin;
    public int CMax;
}
