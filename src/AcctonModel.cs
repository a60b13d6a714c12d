using System.Collections.Generic;

/// <summary>
/// One account in Accout.txt: its name and password, its save slots, and the slot in play.
/// </summary>
public class AcctonModel
{
    public string Account;
    public string Passwode;
    public List<Data> AcctonData = new List<Data>();
    public int AcctonDataId;

    public AcctonModel(string Account, string Passwode)
    {
        this.Account = Account;
        this.Passwode = Passwode;
    }
}
