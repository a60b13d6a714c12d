/*
 * Plain data holder of nine public integer fields, with no methods or checks.
 */
using UnityEngine;

public class FriendShip {
	public int Id;
	public int FriendId;
	public int Lv;
	public int MaxExp;
	public int OAsk;
	public int PAsk;
	public int LvName;
	public int Mv;
	public int Thing;
}
