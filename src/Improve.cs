/*
 * A record with an EqId, Type, Lv and Rate, plus InNum beside four fixed input pairs, InAP/InAPN
 * to InDP/InDPN. It also holds Ep, Gold, AtId, AtNum and Tips.
 */
using Newtonsoft.Json;

public class Improve
{
	public int Id ;
	public int EqId ;
	public int Type ;
	public int Lv ;
	public int Rate ;
	public int InNum ;
	public int InAP ;
	public int InAPN ;
	public int InBP ;
	public int InBPN ;
	public int InCP ;
	public int InCPN ;
	public int InDP ;
	public int InDPN ;
	public int Ep ;
	public int Gold ;
	public int AtId;
	public int AtNum ;
	public int Tips;
}
