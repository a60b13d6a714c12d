/*
 * Holds a Type, Icon, NameTX and Lv under an Id.
 */
using Newtonsoft.Json;

public class Talent
{
    public int Id;
    public int Type;
    public int Icon;
    public int NameTX;
    public int Lv;
}
