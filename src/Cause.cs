/*
 * A record with an Id, integer Type and Ration fields, and a string Name.
 */
using Newtonsoft.Json;
public class Cause
{
	public int Id; 
	public int Type;
	public int Ration;
	public string Name;
}
