/*
 * Holds a Type, Lv, Ep, Gold and a MinExp/MaxExp pair.
 */
using Newtonsoft.Json;
public class Study
{
    public int Id;
    public int Type;
    public int Lv;
    public int Ep;
    public int Gold;
    public int MinExp;
    public int MaxExp;

}
