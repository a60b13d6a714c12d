/*
 * A lowercase-named record with an Id, Type, IconId and an integer Name.
 */
using Newtonsoft.Json;
public class button
{
	public int Id;
	public int Type;
	public int IconId;
	public int Name;
}
