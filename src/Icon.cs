/*
 * Maps an Id to a Picture string and an integer Name.
 */
using Newtonsoft.Json;
public class Icon
{
	public int Id;
	public string Picture;
	public int Name;
}
