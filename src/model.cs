/*
 * Holds a float Scale plus Model, Bone and Motion strings under an Id.
 */
using Newtonsoft.Json;
public class model
{
    public int Id;
    public float Scale;
    public string Model;
    public string Bone;
    public string Motion;
}
