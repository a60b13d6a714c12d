/*
 * A record with Type, NowLv and MaxLv, Renown, Talent, Rank, Tips, Gold and NpcId. It also has
 * InNum beside four input pairs, InAP/InAPN to InDP/InDPN.
 */
using Newtonsoft.Json;

public class PrayGods
{
	public int Id;
	public int Type;
	public int NowLv;
	public int MaxLv;
	public int Renown ;
	public int Talent ;
	public int Rank ;
	public int Tips ;
	public int Gold;
	public int NpcId;
	public int InNum ;
	public int InAP ;
	public int InAPN ;
	public int InBP ;
	public int InBPN ;
	public int InCP ;
	public int InCPN ;
	public int InDP ;
	public int InDPN ;
}
