/*
 * Pairs an Id with an integer Quota, a field Item also carries.
 */
using Newtonsoft.Json;
public class itemtype
{
    public int Id;
    public int Quota;
}
