/*
 * A record with an integer Id and eleven string fields, from Talk through FightD. It has no
 * methods.
 */
using Newtonsoft.Json;

public class Ability
{
    public int Id;
    public string Talk;
    public string Pray;
    public string Watchk;
    public string Pick;
    public string Dig;
    public string Chop;
    public string Hunt;
    public string FightA;
    public string FightB;
    public string FightC;
    public string FightD;
}
