using Newtonsoft.Json;

/// <summary>
/// Server row; the Select panel lists them and SelectServer shows the chosen ServerName.
/// </summary>
public class ServerEnter
{
    public int ServerId;
    public string ServerName;
}
/// <summary>
/// Rows of tables that DataManager holds and no script reads yet.
/// </summary>
public class GoodsModle
{
}
public class TypeModle
{
}
public class achievement
{
}
public class Location
{
}
