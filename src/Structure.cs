/*
 * Holds a Type, SubjectId, LWeaponId, RWeaponId, OrnamentId, Car and MaterialId.
 */
using Newtonsoft.Json;
public class Structure
{
	public int Id;
	public int Type;
	public int SubjectId;
	public int LWeaponId;
	public int RWeaponId;
	public int OrnamentId;
	public int Car;
	public int MaterialId;
	
}
