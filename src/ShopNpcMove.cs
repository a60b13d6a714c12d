/*
 * Moves one shop visitor NPC through a state machine that is stepped once per physics update
 * through the code in st. The visitor walks the IntoPos path to the counter. There it either pays
 * and walks the ShopDeal route to a room, or is turned away. A visitor who gets a room takes a
 * free seat for a timed stay, walks LeavePositions back, and finally walks the exit legs and
 * destroys itself. Shared game state comes through UiManager._Instance (player archive counters
 * NPp, MPp, Mbo and RoomId, the Broot room hierarchy, the speed factor Sdx) and the
 * DataManager._Instance tables. Occupancy is tracked by Room.NowNpc and by parenting the NPC under
 * an empty seat child, so each seat taken is released by decrementing NowNpc and unparenting.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopNpcMove : MonoBehaviour
{
	/// <summary>
	/// Set true by Move when it reaches the end of positions, and cleared at the start of LeaveOut
	/// and LeaveMove.
	/// </summary>
	public bool isGoods = false;
	/// <summary>
	/// Route from the counter to the assigned room, copied from ShopDeal.Positions in InorOut and
	/// walked by MoveT using index.
	/// </summary>
	private Vector3[] positions;
	/// <summary>
	/// Route walked in state 3 using Leaveindex. An empty array goes straight to the exit state.
	/// </summary>
	public Vector3[] LeavePositions;
	private int index;
	private int Leaveindex = 0;
	/// <summary>
	/// Entry path walked in state 0 using Intoindex. PosDo can fill it.
	/// </summary>
	public Vector3[] IntoPos;
	public Vector3[] OutPos;
	private int Intoindex = 0;
	private int Outindex = 0;
	/// <summary>
	/// Receives a slice of the DataManager innway waypoints from TuOWay or TuPWay.
	/// </summary>
	public Vector3[] IntoPosT;
	public Vector3[] OutPosT;
	private int IntoTi = 0;
	private int OutTi = 0;
	/// <summary>
	/// Value written to the animator's "Speed" parameter while walking. Move also uses it as the
	/// movement rate.
	/// </summary>
	public float speed = 0.8f;
	/// <summary>
	/// Base walking rate per second, multiplied by UiManager Sdx. With Msp 1.5, Sdx 2 and a 0.02 s
	/// step, the NPC moves 0.06 units per step.
	/// </summary>
	public float Msp = 1.5f;
	/// <summary>
	/// State code: 0 enter, 1 to the room, 2 to the seat, 3 leave route, 4 exit legs, 5 timed stay.
	/// Any other value, including the starting 9 and the 6 set by Leoron, makes FixedUpdate do
	/// nothing.
	/// </summary>
	private int st = 9;
	private bool isInteraction;
	public bool isMove = false;
	public int id;
	public int shopid;
	private Vector3 isTerminus;
	public bool Leave = false;
	private bool isGoOut = false;
	public int RebMapId;
	public bool isTrigger = false;
	private GameObject stay;
	public GameObject chair;
	private int overType;
	public GameObject MyCar;
	public int innway;
	/// <summary>
	/// Room-hop direction used by Leoron: 0 not started, 1 moving to higher TuRoom values, -1
	/// coming back down.
	/// </summary>
	private int fx = 0;
	/// <summary>
	/// Current exit leg in GoOut. Values 5 to 1 walk Enda, Endb, Endc, Endd and then EndP. Any
	/// other value walks straight to EndP.
	/// </summary>
	private int goty = 0;
	public int InType;
	public int RiType;
	/// <summary>
	/// Room number taken from ShopDeal.id at the counter. It selects the Room object, the stay
	/// length (RoomTi) and the work animation (Work).
	/// </summary>
	private int MyRoom;
	/// <summary>
	/// Room currently targeted while hopping between rooms in Leoron and CanTu.
	/// </summary>
	private int TuRoom;
	/// <summary>
	/// Final exit point. Reaching it destroys the NPC.
	/// </summary>
	public Vector3 EndP = new Vector3(186, 2, 92);
	private string ShopA;
	/// <summary>
	/// Enda to Endd are the intermediate exit legs, walked in that order.
	/// </summary>
	public Vector3 Enda = new Vector3(155, 2.6f, 92.5f);
	public Vector3 Endb = new Vector3(158, 2.6f, 92.5f);
	public Vector3 Endc = new Vector3(159, 2, 92.5f);
	public Vector3 Endd = new Vector3(163, 2, 92.5f);
	/// <summary>
	/// Room object found under Broot. Its Room component holds MaxNpc, NowNpc and Type.
	/// </summary>
	private GameObject Room;
	/// <summary>
	/// Seat child the NPC is parented under. Nothing resets it, so it keeps the last seat found.
	/// </summary>
	private GameObject Build;
	/// <summary>
	/// End is the seat's exact position. EndT is the same point at the NPC's own height, so walking
	/// to it stays level.
	/// </summary>
	private Vector3 End;
	private Vector3 EndT;
	/// <summary>
	/// Remaining extra seat sessions or room hops. With the default 3 and no free seats, state 5
	/// retries JiXu on three successive steps before the NPC leaves.
	/// </summary>
	private int Tu = 3;
	private int Doing = 0;
	/// <summary>
	/// Seconds left in the state 5 stay, counted down in fixed steps.
	/// </summary>
	private float DoTime;
	public int RideType;

	void Start()
	{
	}

	/// <summary>
	/// Sets st to 0 for every InType, which starts the entry walk. Only InType 0, 9 and 10 also set
	/// the walk animation here.
	/// </summary>
	public void Init()
	{
		st = 0;
		if (InType == 0)
		{
			isTerminus = new Vector3(172, 2, 92);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
		}
		else if (InType == 9)
		{
			isTerminus = new Vector3(172, 2, 92);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
		}
		else if (InType == 10)
		{
			isTerminus = new Vector3(172, 2, 92);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
		}
	}

	/// <summary>
	/// Dispatches the current state once per physics step. Inside FixedUpdate, Time.deltaTime
	/// equals the fixed step, so the movers use that step size.
	/// </summary>
	private void FixedUpdate()
	{
		if (st == 0)
		{
			MoveInto();
		}
		else if (st == 1)
		{
			MoveT();
		}
		else if (st == 2)
		{
			GoDO();
		}
		else if (st == 3)
		{
			LeaveMove();
		}
		else if (st == 4)
		{
			GoOut();
		}
		else
		{
			// Codes above 5, such as 6 during a room hop and 9 before Init, leave the NPC frozen.
			if (st != 5)
			{
				return;
			}
			// With DoTime 5 and a 0.02 s step, the stay lasts about 250 steps.
			DoTime -= Time.fixedDeltaTime;
			if (DoTime < 0f)
			{
				DoTime = 0f;
				// Snapping back to EndT undoes the seat-height snap that Work may have applied,
				// before JiXu looks for another seat.
				if (Tu > 0)
				{
					gameObject.transform.position = EndT;
					gameObject.GetComponent<Animator>().SetInteger("Jiao", 0);
					JiXu();
				}
				else
				{
					// Decrementing NowNpc and unparenting leaves the seat child empty, so a later
					// seat search sees childCount 0 and can pick it again.
					gameObject.GetComponent<Animator>().SetInteger("Jiao", 0);
					Room.gameObject.GetComponent<Room>().NowNpc--;
					gameObject.transform.position = EndT;
					gameObject.transform.SetParent(null);
					st = 3;
				}
			}
		}
	}

	/// <summary>
	/// Builds a path for hopping to TuRoom from the innway table. It draws two random indices from
	/// the room's InBO and InBP bounds and copies the waypoints between them.
	/// </summary>
	private void TuOWay()
	{
		int num = 0;
		int num2 = 0;
		bool flag = false;
		for (int i = 0; i < DataManager._Instance.inn.Count; i++)
		{
			if (DataManager._Instance.inn[i].Id == TuRoom)
			{
				flag = true;
				num = Random.Range(0, DataManager._Instance.inn[i].InBO);
				num2 = Random.Range(0, DataManager._Instance.inn[i].InBP);
				// The swap makes num <= num2. Draws of 7 and 3 become 3 and 7, which gives four
				// waypoints, innway[3] to innway[6].
				if (num2 < num)
				{
					int num5 = num;
					num = num2;
					num2 = num5;
				}
				break;
			}
		}
		if (flag)
		{
			int num3 = 0;
			// Equal draws give an empty array. If TuRoom is not in the inn table, IntoPosT is left
			// as it was.
			int num4 = num2 - num;
			IntoPosT = new Vector3[num4];
			for (int j = num; j < num2; j++)
			{
				Vector3 vector = new Vector3(DataManager._Instance.innway[j].WayX, DataManager._Instance.innway[j].WayY, DataManager._Instance.innway[j].WayZ);
				IntoPosT[num3] = vector;
				num3++;
			}
		}
	}

	/// <summary>
	/// Same slice building as TuOWay, but it uses the room's InCO and InCP bounds. Leoron calls it
	/// when hopping back down (fx -1).
	/// </summary>
	private void TuPWay()
	{
		int num = 0;
		int num2 = 0;
		bool flag = false;
		for (int i = 0; i < DataManager._Instance.inn.Count; i++)
		{
			if (DataManager._Instance.inn[i].Id == TuRoom)
			{
				flag = true;
				num = Random.Range(0, DataManager._Instance.inn[i].InCO);
				num2 = Random.Range(0, DataManager._Instance.inn[i].InCP);
				if (num2 < num)
				{
					int num5 = num;
					num = num2;
					num2 = num5;
				}
				break;
			}
		}
		if (flag)
		{
			int num3 = 0;
			int num4 = num2 - num;
			IntoPosT = new Vector3[num4];
			for (int j = num; j < num2; j++)
			{
				Vector3 vector = new Vector3(DataManager._Instance.innway[j].WayX, DataManager._Instance.innway[j].WayY, DataManager._Instance.innway[j].WayZ);
				IntoPosT[num3] = vector;
				num3++;
			}
		}
	}

	/// <summary>
	/// Chooses the next room hop. For MyRoom 2, player RoomId 5 and Tu 3, successive calls target
	/// TuRoom 3, 4 and 5, with Tu ending at 0. Then fx turns to -1 and TuRoom steps through 4, 3
	/// and 2. When TuRoom equals MyRoom the NPC leaves with st 3. Each hop sets st 6, which pauses
	/// FixedUpdate.
	/// </summary>
	private void Leoron()
	{
		if (fx == 0)
		{
			// Players with RoomId 3 or less get no hopping. The visitor goes straight to the leave
			// route.
			if (UiManager._Instance.playerdata.AcctonArchive[0].RoomId <= 3)
			{
				st = 3;
			}
			else if (MyRoom < UiManager._Instance.playerdata.AcctonArchive[0].RoomId)
			{
				TuRoom = MyRoom + 1;
				fx = 1;
				Tu--;
				TuOWay();
				st = 6;
			}
			else
			{
				st = 3;
			}
		}
		else if (fx == 1)
		{
			// Keep going up only while the next room is within the player's RoomId and hops
			// remain. Otherwise start heading back.
			if (TuRoom < UiManager._Instance.playerdata.AcctonArchive[0].RoomId && Tu > 0)
			{
				TuRoom++;
				fx = 1;
				TuOWay();
				Tu--;
				st = 6;
			}
			else
			{
				fx = -1;
				TuRoom--;
				TuPWay();
				st = 6;
			}
		}
		else if (fx == -1)
		{
			if (TuRoom != MyRoom)
			{
				fx = -1;
				TuRoom--;
				TuPWay();
				st = 6;
			}
			else
			{
				st = 3;
			}
		}
	}

	private void OutBusy()
	{
	}

	/// <summary>
	/// Loads the fixed entry path for a spawn type from 1 to 8. Every case ends on the same three
	/// waypoints by the counter. Any other type leaves IntoPos and OutPos unchanged but still sets
	/// the walk animation.
	/// </summary>
	public void PosDo(int type)
	{
		switch (type)
		{
		case 1:
			IntoPos = new Vector3[4];
			OutPos = new Vector3[1];
			IntoPos[0] = new Vector3(168f, 2f, 91.5f);
			IntoPos[1] = new Vector3(159f, 2f, 91.5f);
			IntoPos[2] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[3] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			break;
		case 2:
			IntoPos = new Vector3[6];
			OutPos = new Vector3[3];
			IntoPos[0] = new Vector3(153f, 2f, 109f);
			IntoPos[1] = new Vector3(163f, 2f, 109f);
			IntoPos[2] = new Vector3(163f, 2f, 91.5f);
			IntoPos[3] = new Vector3(159f, 2f, 91.5f);
			IntoPos[4] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[5] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 2f, 1f);
			OutPos[1] = new Vector3(1f, 2f, 1f);
			OutPos[2] = new Vector3(1f, 2f, 1f);
			break;
		case 3:
			IntoPos = new Vector3[6];
			OutPos = new Vector3[3];
			IntoPos[0] = new Vector3(153f, 2f, 75f);
			IntoPos[1] = new Vector3(163f, 2f, 75f);
			IntoPos[2] = new Vector3(163f, 2f, 91.5f);
			IntoPos[3] = new Vector3(159f, 2f, 91.5f);
			IntoPos[4] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[5] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			OutPos[1] = new Vector3(1f, 1f, 1f);
			OutPos[2] = new Vector3(1f, 1f, 1f);
			break;
		case 4:
			IntoPos = new Vector3[8];
			OutPos = new Vector3[3];
			IntoPos[0] = new Vector3(175f, 1f, 108f);
			IntoPos[1] = new Vector3(175f, 2f, 105.5f);
			IntoPos[2] = new Vector3(175f, 2f, 105f);
			IntoPos[3] = new Vector3(172f, 2f, 105f);
			IntoPos[4] = new Vector3(172f, 2f, 91.5f);
			IntoPos[5] = new Vector3(159f, 2f, 91.5f);
			IntoPos[6] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[7] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			OutPos[1] = new Vector3(1f, 1f, 1f);
			OutPos[2] = new Vector3(1f, 1f, 1f);
			break;
		case 5:
			IntoPos = new Vector3[5];
			OutPos = new Vector3[3];
			IntoPos[0] = new Vector3(163f, 2f, 107f);
			IntoPos[1] = new Vector3(163f, 2f, 91.5f);
			IntoPos[2] = new Vector3(159f, 2f, 91.5f);
			IntoPos[3] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[4] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			OutPos[1] = new Vector3(1f, 1f, 1f);
			OutPos[2] = new Vector3(1f, 1f, 1f);
			break;
		case 6:
			IntoPos = new Vector3[5];
			OutPos = new Vector3[3];
			IntoPos[0] = new Vector3(163f, 2f, 77f);
			IntoPos[1] = new Vector3(163f, 2f, 91.5f);
			IntoPos[2] = new Vector3(159f, 2f, 91.5f);
			IntoPos[3] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[4] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			OutPos[1] = new Vector3(1f, 1f, 1f);
			OutPos[2] = new Vector3(1f, 1f, 1f);
			break;
		case 7:
			IntoPos = new Vector3[9];
			OutPos = new Vector3[3];
			IntoPos[0] = new Vector3(177.5f, 3f, 77f);
			IntoPos[1] = new Vector3(177.5f, 2.5f, 77f);
			IntoPos[2] = new Vector3(175.5f, 2.5f, 77f);
			IntoPos[3] = new Vector3(174.5f, 2f, 77f);
			IntoPos[4] = new Vector3(164f, 2f, 77f);
			IntoPos[5] = new Vector3(164f, 2f, 91.5f);
			IntoPos[6] = new Vector3(159f, 2f, 91.5f);
			IntoPos[7] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[8] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			OutPos[1] = new Vector3(1f, 1f, 1f);
			OutPos[2] = new Vector3(1f, 1f, 1f);
			break;
		case 8:
			IntoPos = new Vector3[4];
			OutPos = new Vector3[1];
			IntoPos[0] = new Vector3(165f, 2f, 91.5f);
			IntoPos[1] = new Vector3(159f, 2f, 91.5f);
			IntoPos[2] = new Vector3(158f, 2.6f, 91.5f);
			IntoPos[3] = new Vector3(155f, 2.6f, 91.5f);
			OutPos[0] = new Vector3(1f, 1f, 1f);
			break;
		}
		gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
	}

	/// <summary>
	/// Shortens a count with integer division and a K, M, G or T suffix. 999 gives "999", 1500
	/// gives "1K", 1234567 gives "1M". Negative values are below 1000 and print in full.
	/// </summary>
	public static string Xians(long bo)
	{
		return (bo < 1000000000000L) ? ((bo < 1000000000) ? ((bo < 1000000) ? ((bo < 1000) ? bo.ToString() : (bo / 1000).ToString() + "K") : (bo / 1000000).ToString() + "M") : (bo / 1000000000).ToString() + "G") : (bo / 1000000000000L).ToString() + "T";
	}

	/// <summary>
	/// Decides at the counter whether the visitor enters. A RoomId of 0 or full capacity turns it
	/// away to the exit legs (st 4, goty 5) with a random line from 29 to 31, since the int
	/// Random.Range upper bound is exclusive. Otherwise it takes its room and route from ShopDeal,
	/// shows the Mbo reward and heads to the room (st 1).
	/// </summary>
	private void InorOut()
	{
		if (UiManager._Instance.playerdata.AcctonArchive[0].RoomId == 0)
		{
			if (InType == 9)
			{
				goty = 5;
			}
			else
			{
				goty = 5;
			}
			// Reseeds Unity's global random generator from the clock. The cast keeps only the low
			// 32 bits of Ticks.
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type = Random.Range(29, 32);
			Tools.HinSpeakPanel(gameObject, type);
			st = 4;
		}
		else if (InType == 10)
		{
			// InType 10 visitors enter without the MPp check and do not touch NPp. LeaveMove skips
			// the matching decrement for them.
			ShopDeal.InitC(innway);
			MyRoom = ShopDeal.id;
			positions = ShopDeal.Positions;
			LeavePositions = ShopDeal.LeavePositions;
			Tools.BoNShow(UiManager._Instance.playerdata.AcctonArchive[0].Mbo);
			// The floating reward label is created only when the screen point has positive x and
			// y, and it is placed 80 pixels above the NPC.
			Vector2 vector = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			if (vector.x > 0f && vector.y > 0f)
			{
				GameObject gameObject = Object.Instantiate(Resources.Load("GoldExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
				gameObject.transform.Find("Bg/Text").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonArchive[0].Mbo.ToString();
				gameObject.transform.position = new Vector3(vector.x, vector.y + 80f, 0f);
			}
			st = 1;
		}
		else if (UiManager._Instance.playerdata.AcctonArchive[0].MPp > UiManager._Instance.playerdata.AcctonArchive[0].NPp)
		{
			ShopDeal.InitC(innway);
			MyRoom = ShopDeal.id;
			positions = ShopDeal.Positions;
			LeavePositions = ShopDeal.LeavePositions;
			Tools.BoNShow(UiManager._Instance.playerdata.AcctonArchive[0].Mbo);
			UiManager._Instance.playerdata.AcctonArchive[0].NPp++;
			Vector2 vector2 = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			if (vector2.x > 0f && vector2.y > 0f)
			{
				GameObject gameObject2 = Object.Instantiate(Resources.Load("GoldExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
				gameObject2.transform.Find("Bg/Text").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonArchive[0].Mbo.ToString();
				gameObject2.transform.position = new Vector3(vector2.x, vector2.y + 80f, 0f);
			}
			st = 1;
		}
		else
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int num = Random.Range(29, 32);
			Tools.HinSpeakPanel(gameObject, num);
			if (InType == 9)
			{
				goty = 5;
			}
			else
			{
				goty = 5;
			}
			st = 4;
		}
	}

	/// <summary>
	/// Walks IntoPos one waypoint per arrival. A waypoint counts as reached within 0.2 units. After
	/// the last one it snaps to that point, stops the animation and calls InorOut. InorOut changes
	/// st, so this end step runs once.
	/// </summary>
	private void MoveInto()
	{
		if (Intoindex <= IntoPos.Length - 1)
		{
			// Looking at the target flattened to the NPC's own height keeps the model upright on
			// the sloped waypoints.
			Vector3 vector = new Vector3(IntoPos[Intoindex].x, gameObject.transform.position.y, IntoPos[Intoindex].z);
			gameObject.transform.LookAt(vector);
			gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, IntoPos[Intoindex], Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(IntoPos[Intoindex], base.transform.position) < 0.2f)
			{
				Intoindex++;
			}
			if (Intoindex > IntoPos.Length - 1)
			{
				gameObject.transform.position = IntoPos[Intoindex - 1];
				gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
				InorOut();
			}
		}
		else
		{
			gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
			InorOut();
		}
	}

	/// <summary>
	/// ShuiJiao shows the "Tm" child and QiChuang hides it. Each checks the current state first, so
	/// it only calls SetActive when the state actually changes.
	/// </summary>
	private void ShuiJiao()
	{
		if (!gameObject.transform.Find("Tm").gameObject.activeSelf)
		{
			gameObject.transform.Find("Tm").gameObject.SetActive(value: true);
		}
	}

	private void QiChuang()
	{
		if (gameObject.transform.Find("Tm").gameObject.activeSelf)
		{
			gameObject.transform.Find("Tm").gameObject.SetActive(value: false);
		}
	}

	private void OverFish()
	{
	}

	private void OutAtt()
	{
	}

	/// <summary>
	/// Bonus of one tenth of Mbo, using integer division, so 1234 gives 123. It is passed to
	/// Tools.BoNShow and shown in the floating label.
	/// </summary>
	private void FaXin()
	{
		long bo = UiManager._Instance.playerdata.AcctonArchive[0].Mbo / 10;
		Tools.BoNShow(bo);
		Vector2 vector = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		if (vector.x > 0f && vector.y > 0f)
		{
			GameObject gameObject = Object.Instantiate(Resources.Load("GoldExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
			gameObject.transform.Find("Bg/Text").GetComponent<Text>().text = bo.ToString();
			gameObject.transform.position = new Vector3(vector.x, vector.y + 80f, 0f);
		}
	}

	/// <summary>
	/// Walks the exit legs. The InType 9 branch matches the other branch except that, on reaching
	/// EndP, it calls UpCar on MyCar before destroying itself. Visitors turned away at the counter
	/// start at goty 5. Visitors arriving from LeaveMove still have goty 0 and take the last branch
	/// straight to EndP.
	/// </summary>
	private void GoOut()
	{
		if (InType == 9)
		{
			if (goty == 5)
			{
				gameObject.transform.LookAt(Enda);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Enda, Msp * UiManager._Instance.Sdx * Time.deltaTime);
				// Enda uses a tighter arrival threshold (0.1) than the later legs (0.2).
				if (Vector3.Distance(Enda, base.transform.position) < 0.1f)
				{
					goty = 4;
				}
			}
			else if (goty == 4)
			{
				gameObject.transform.LookAt(Endb);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Endb, Msp * UiManager._Instance.Sdx * Time.deltaTime);
				if (Vector3.Distance(Endb, base.transform.position) < 0.2f)
				{
					goty = 3;
				}
			}
			else if (goty == 3)
			{
				Vector3 vector = new Vector3(Endc.x, base.transform.position.y, Endc.z);
				gameObject.transform.LookAt(vector);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Endc, Msp * UiManager._Instance.Sdx * Time.deltaTime);
				if (Vector3.Distance(Endc, base.transform.position) < 0.2f)
				{
					goty = 2;
				}
			}
			else if (goty == 2)
			{
				gameObject.transform.LookAt(Endd);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Endd, Msp * UiManager._Instance.Sdx * Time.deltaTime);
				if (Vector3.Distance(Endd, base.transform.position) < 0.2f)
				{
					if (UiManager._Instance.Yx)
					{
						Random.InitState((int)System.DateTime.Now.Ticks);
						if (Random.Range(0, 100) < 10)
						{
							FaXin();
							Tools.HinSpeakPanel(gameObject, 38);
						}
					}
					goty = 1;
				}
			}
			else if (goty == 1)
			{
				gameObject.transform.LookAt(EndP);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, EndP, Msp * UiManager._Instance.Sdx * Time.deltaTime);
				if (Vector3.Distance(EndP, base.transform.position) < 0.2f)
				{
					// Destroy takes effect at the end of the frame, so this step still finishes
					// normally.
					goty = 0;
					MyCar.transform.GetComponent<ShopCar>().UpCar();
					Object.Destroy(gameObject);
				}
			}
			else
			{
				gameObject.transform.LookAt(EndP);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, EndP, Msp * UiManager._Instance.Sdx * Time.deltaTime);
				if (Vector3.Distance(EndP, base.transform.position) < 0.2f)
				{
					MyCar.transform.GetComponent<ShopCar>().UpCar();
					Object.Destroy(gameObject);
				}
			}
		}
		else if (goty == 5)
		{
			gameObject.transform.LookAt(Enda);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Enda, Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(Enda, base.transform.position) < 0.1f)
			{
				goty = 4;
			}
		}
		else if (goty == 4)
		{
			gameObject.transform.LookAt(Endb);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Endb, Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(Endb, base.transform.position) < 0.2f)
			{
				goty = 3;
			}
		}
		else if (goty == 3)
		{
			Vector3 vector2 = new Vector3(Endc.x, base.transform.position.y, Endc.z);
			gameObject.transform.LookAt(vector2);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Endc, Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(Endc, base.transform.position) < 0.2f)
			{
				goty = 2;
			}
		}
		else if (goty == 2)
		{
			gameObject.transform.LookAt(Endd);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, Endd, Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(Endd, base.transform.position) < 0.2f)
			{
				if (UiManager._Instance.Yx)
				{
					Random.InitState((int)System.DateTime.Now.Ticks);
					if (Random.Range(0, 100) < 10)
					{
						FaXin();
						Tools.HinSpeakPanel(gameObject, 38);
					}
				}
				goty = 1;
			}
		}
		else if (goty == 1)
		{
			gameObject.transform.LookAt(EndP);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, EndP, Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(EndP, base.transform.position) < 0.2f)
			{
				goty = 0;
				Object.Destroy(gameObject);
			}
		}
		else
		{
			gameObject.transform.LookAt(EndP);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, EndP, Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(EndP, base.transform.position) < 0.2f)
			{
				Object.Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Stay length in seconds by room: 6 gives 4, 3 gives 8, 4 gives 10, 10 gives 20, and any other
	/// room gives 5.
	/// </summary>
	private int RoomTi()
	{
		return (MyRoom == 6) ? 4 : ((MyRoom == 3) ? 8 : ((MyRoom == 4) ? 10 : ((MyRoom == 10) ? 20 : 5)));
	}

	/// <summary>
	/// Walks to the seat. Canyu and JiXu set the walk animation before switching to state 2. On
	/// arrival the local rotation is reset, so the NPC takes the orientation of the seat it is
	/// parented to. It then starts the work pose and the timed stay in that order.
	/// </summary>
	private void GoDO()
	{
		gameObject.transform.LookAt(EndT);
		gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, EndT, Msp * UiManager._Instance.Sdx * Time.deltaTime);
		if (Vector3.Distance(EndT, base.transform.position) < 0.2f)
		{
			gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
			gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			Work();
			// This local named Time hides UnityEngine.Time for the rest of the block.
			int Time = RoomTi();
			DoThing(Time, 1);
		}
	}

	/// <summary>
	/// Picks a speech line range and a "Jiao" animation value by MyRoom. Rooms 3, 4, 10 and 13, and
	/// room 14 unless the seat is named "73", also snap to End, the seat's exact height. Rooms with
	/// no branch get no speech or pose change.
	/// </summary>
	private void Work()
	{
		if (MyRoom == 1 || MyRoom == 2 || MyRoom == 12 || MyRoom == 15)
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type = Random.Range(8, 11);
			Tools.HinSpeakPanel(gameObject, type);
			gameObject.GetComponent<Animator>().SetInteger("Jiao", 1);
		}
		else if (MyRoom == 3 || MyRoom == 4)
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type2 = Random.Range(11, 14);
			Tools.HinSpeakPanel(gameObject, type2);
			gameObject.GetComponent<Animator>().SetInteger("Jiao", 2);
			gameObject.transform.position = End;
		}
		else if (MyRoom == 13)
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type3 = Random.Range(59, 62);
			Tools.HinSpeakPanel(gameObject, type3);
			gameObject.GetComponent<Animator>().SetInteger("Jiao", 2);
			gameObject.transform.position = End;
		}
		else if (MyRoom == 14)
		{
			// Seat names are compared as strings, so the match depends on the Build object's name
			// in the scene.
			if (Build.transform.name == "73")
			{
				Random.InitState((int)System.DateTime.Now.Ticks);
				int type4 = Random.Range(56, 59);
				Tools.HinSpeakPanel(gameObject, type4);
			}
			else
			{
				Random.InitState((int)System.DateTime.Now.Ticks);
				int type5 = Random.Range(56, 59);
				Tools.HinSpeakPanel(gameObject, type5);
				gameObject.GetComponent<Animator>().SetInteger("Jiao", 2);
				gameObject.transform.position = End;
			}
		}
		else if (MyRoom == 10)
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type6 = Random.Range(14, 17);
			Tools.HinSpeakPanel(gameObject, type6);
			gameObject.GetComponent<Animator>().SetInteger("Jiao", 3);
			gameObject.transform.position = End;
		}
		else if (MyRoom == 9)
		{
			if (Build.transform.name == "43")
			{
				Random.InitState((int)System.DateTime.Now.Ticks);
				int type7 = Random.Range(17, 20);
				Tools.HinSpeakPanel(gameObject, type7);
				gameObject.GetComponent<Animator>().SetInteger("Jiao", 4);
			}
			else
			{
				Random.InitState((int)System.DateTime.Now.Ticks);
				int type8 = Random.Range(20, 23);
				Tools.HinSpeakPanel(gameObject, type8);
				gameObject.GetComponent<Animator>().SetInteger("Jiao", 1);
			}
		}
		else if (MyRoom == 6)
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type9 = Random.Range(23, 26);
			Tools.HinSpeakPanel(gameObject, type9);
			gameObject.GetComponent<Animator>().SetInteger("Jiao", 6);
		}
		else if ((MyRoom == 7 || MyRoom == 11) && Build.transform.name != "7")
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type10 = Random.Range(26, 29);
			Tools.HinSpeakPanel(gameObject, type10);
			gameObject.GetComponent<Animator>().SetInteger("Jiao", 5);
		}
	}

	/// <summary>
	/// Spawns a "jian" object half a unit ahead of the NPC and one unit up. It aims it at a point
	/// six units ahead at the NPC's base height, using a Trajectory with harm 0, height 0.5 and
	/// Type 1. The fields are set before Init, and iskai is set after it.
	/// </summary>
	private void IsArchery()
	{
		Vector3 vector = base.gameObject.transform.forward;
		vector = vector.normalized * 0.5f;
		Vector3 vector2 = new Vector3(base.transform.position.x + vector.x, base.transform.position.y + vector.y + 1f, base.transform.position.z + vector.z);
		Vector3 vector3 = base.gameObject.transform.forward;
		vector3 = vector3.normalized * 6f;
		Vector3 position = new Vector3(base.transform.position.x + vector3.x, base.transform.position.y + vector3.y, base.transform.position.z + vector3.z);
		GameObject gameObject = Object.Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
		gameObject.transform.position = vector2;
		gameObject.AddComponent<Trajectory>();
		gameObject.GetComponent<Trajectory>().harm = 0;
		gameObject.GetComponent<Trajectory>().Pos = position;
		gameObject.GetComponent<Trajectory>().height = 0.5f;
		gameObject.GetComponent<Trajectory>().Type = 1;
		gameObject.GetComponent<Trajectory>().Init();
		gameObject.GetComponent<Trajectory>().iskai = true;
	}

	/// <summary>
	/// Walks the positions route the same way MoveInto walks IntoPos, but sets the walk animation
	/// each step. At the end it calls Canyu.
	/// </summary>
	private void MoveT()
	{
		if (index <= positions.Length - 1)
		{
			Vector3 vector = new Vector3(positions[index].x, gameObject.transform.position.y, positions[index].z);
			gameObject.transform.LookAt(vector);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, positions[index], Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(positions[index], base.transform.position) < 0.2f)
			{
				index++;
			}
			if (index > positions.Length - 1)
			{
				gameObject.transform.position = positions[index - 1];
				gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
				Canyu();
			}
		}
		else
		{
			gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
			Canyu();
		}
	}

	/// <summary>
	/// Seat search in the alternative room TuRoom. Like Canyu, it also sets EndT. If no child
	/// of Broot is named TuRoom, Room keeps its previous value.
	/// </summary>
	public void CanTu()
	{
		for (int i = 0; i < UiManager._Instance.Broot.gameObject.transform.childCount; i++)
		{
			if (UiManager._Instance.Broot.gameObject.transform.GetChild(i).transform.name == TuRoom.ToString())
			{
				Room = UiManager._Instance.Broot.gameObject.transform.GetChild(i).gameObject;
				break;
			}
		}
		// Nothing happens unless the room's Type is 1, and st is left unchanged.
		if (Room.gameObject.GetComponent<Room>().Type == 1)
		{
			int maxNpc = Room.gameObject.GetComponent<Room>().MaxNpc;
			int nowNpc = Room.gameObject.GetComponent<Room>().NowNpc;
			if (nowNpc < maxNpc)
			{
				// Only the first maxNpc children are treated as seats. A seat is free when it has
				// no children, since a seated NPC is parented under it.
				for (int j = 0; j < maxNpc; j++)
				{
					if (Room.gameObject.transform.GetChild(j).gameObject.transform.childCount < 1)
					{
						Build = Room.gameObject.transform.GetChild(j).gameObject;
						End = Build.transform.position;
						EndT = new Vector3(End.x, gameObject.transform.position.y, End.z);
						break;
					}
				}
				// A seat found here, or one kept from an earlier search, parents the NPC, counts
				// it into NowNpc and starts walking (st 2). Otherwise the visitor hops on or
				// leaves through TuLeve.
				if (null != Build)
				{
					base.gameObject.transform.SetParent(Build.transform);
					Room.gameObject.GetComponent<Room>().NowNpc = nowNpc + 1;
					st = 2;
				}
				else
				{
					TuLeve();
				}
			}
			else
			{
				TuLeve();
			}
		}
	}

	/// <summary>
	/// Tries another seat in the same Room after a stay. It spends one Tu per call. NowNpc is not
	/// raised again because this NPC was already counted in Canyu. If the room is full, st stays 5
	/// with DoTime 0, so the next step calls JiXu again until Tu runs out.
	/// </summary>
	public void JiXu()
	{
		Tu--;
		if (Room.gameObject.GetComponent<Room>().Type == 1)
		{
			int maxNpc = Room.gameObject.GetComponent<Room>().MaxNpc;
			if (Room.gameObject.GetComponent<Room>().NowNpc < maxNpc)
			{
				for (int i = 0; i < maxNpc; i++)
				{
					if (Room.gameObject.transform.GetChild(i).gameObject.transform.childCount < 1)
					{
						Build = Room.gameObject.transform.GetChild(i).gameObject;
						End = Build.transform.position;
						EndT = new Vector3(End.x, gameObject.transform.position.y, End.z);
						break;
					}
				}
				if (null != Build)
				{
					base.gameObject.transform.SetParent(Build.transform);
					gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
					st = 2;
				}
			}
		}
	}

	/// <summary>
	/// Finds the visitor's room and claims a free seat. On success it counts the NPC in NowNpc,
	/// parents it to the seat and walks to it (st 2). If the room is full it says a line and leaves
	/// (st 3). A room whose Type is not 1 returns with st unchanged.
	/// </summary>
	public void Canyu()
	{
		for (int i = 0; i < UiManager._Instance.Broot.gameObject.transform.childCount; i++)
		{
			// Rooms are named by their 0-based index (RestoreT, MainPanelCtrl.Reb); MyRoom counts from 1.
			if (UiManager._Instance.Broot.gameObject.transform.GetChild(i).transform.name == (MyRoom - 1).ToString())
			{
				Room = UiManager._Instance.Broot.gameObject.transform.GetChild(i).gameObject;
				break;
			}
		}
		if (Room.gameObject.GetComponent<Room>().Type != 1)
		{
			return;
		}
		int maxNpc = Room.gameObject.GetComponent<Room>().MaxNpc;
		int nowNpc = Room.gameObject.GetComponent<Room>().NowNpc;
		if (nowNpc < maxNpc)
		{
			for (int i = 0; i < maxNpc; i++)
			{
				if (Room.gameObject.transform.GetChild(i).gameObject.transform.childCount < 1)
				{
					Build = Room.gameObject.transform.GetChild(i).gameObject;
					End = Build.transform.position;
					EndT = new Vector3(End.x, gameObject.transform.position.y, End.z);
					break;
				}
			}
			if (null != Build)
			{
				base.gameObject.transform.SetParent(Build.transform);
				gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
				Room.gameObject.GetComponent<Room>().NowNpc = nowNpc + 1;
				st = 2;
			}
			else
			{
				ToLeve();
			}
			return;
		}
		if (maxNpc == 0)
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type = Random.Range(35, 38);
			Tools.HinSpeakPanel(gameObject, type);
		}
		else
		{
			Random.InitState((int)System.DateTime.Now.Ticks);
			int type2 = Random.Range(32, 35);
			Tools.HinSpeakPanel(gameObject, type2);
		}
		ToLeve();
	}

	/// <summary>
	/// Older route walker. It moves at the unscaled speed instead of Msp times Sdx and sets the
	/// isGoods, isTrigger and isInteraction flags instead of changing st.
	/// </summary>
	private void Move()
	{
		if (index <= positions.Length - 1)
		{
			Vector3 vector = new Vector3(positions[index].x, gameObject.transform.position.y, positions[index].z);
			gameObject.transform.LookAt(vector);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition, positions[index], speed * Time.deltaTime);
			if (Vector3.Distance(positions[index], base.transform.position) < 0.2f)
			{
				index++;
			}
			if (index > positions.Length - 1)
			{
				gameObject.transform.position = positions[index - 1];
				gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
				isGoods = true;
				isInteraction = false;
				isTrigger = true;
			}
		}
		else
		{
			gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
			isGoOut = true;
			isInteraction = false;
		}
	}

	/// <summary>
	/// Spawns a "DisplayStatus" marker 1.5 units above the NPC, copies the camera's rotation so it
	/// faces the view, and shows the icon of the innmenu entry whose Id is shopid. The marker is
	/// kept in stay for DesStatus.
	/// </summary>
	public void displayStatus()
	{
		GameObject gameObject = Object.Instantiate(Resources.Load("DisplayStatus")) as GameObject;
		stay = gameObject;
		Vector3 v = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y + 1.5f, base.gameObject.transform.position.z);
		gameObject.transform.localPosition = v;
		gameObject.transform.rotation = Camera.main.transform.rotation;
		for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
		{
			if (DataManager._Instance.innmenu[i].Id == shopid)
			{
				gameObject.transform.Find("NBack").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.innmenu[i].PropId));
				break;
			}
		}
	}

	public void DesStatus()
	{
		Object.Destroy(stay);
	}

	/// <summary>
	/// Same walk as LeaveMove but unscaled by Sdx, and it always decrements NPp.
	/// </summary>
	private void LeaveOut()
	{
		isGoods = false;
		if (Leaveindex <= LeavePositions.Length - 1)
		{
			Vector3 v = new Vector3(LeavePositions[Leaveindex].x, gameObject.transform.position.y, LeavePositions[Leaveindex].z);
			gameObject.transform.LookAt(v);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, LeavePositions[Leaveindex], Msp * Time.deltaTime);
			if (Vector3.Distance(LeavePositions[Leaveindex], base.transform.position) < 0.2f)
			{
				Leaveindex++;
			}
			if (Leaveindex > LeavePositions.Length - 1)
			{
				UiManager._Instance.playerdata.AcctonArchive[0].NPp--;
				st = 4;
			}
		}
		else
		{
			UiManager._Instance.playerdata.AcctonArchive[0].NPp--;
			st = 4;
		}
	}

	/// <summary>
	/// Walks LeavePositions and then hands over to the exit legs (st 4). It releases the NPp slot
	/// taken in InorOut, which InType 10 never took.
	/// </summary>
	private void LeaveMove()
	{
		isGoods = false;
		if (Leaveindex <= LeavePositions.Length - 1)
		{
			Vector3 vector = new Vector3(LeavePositions[Leaveindex].x, gameObject.transform.position.y, LeavePositions[Leaveindex].z);
			gameObject.transform.LookAt(vector);
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, LeavePositions[Leaveindex], Msp * UiManager._Instance.Sdx * Time.deltaTime);
			if (Vector3.Distance(LeavePositions[Leaveindex], base.transform.position) < 0.2f)
			{
				Leaveindex++;
			}
			if (Leaveindex > LeavePositions.Length - 1)
			{
				if (InType != 10)
				{
					UiManager._Instance.playerdata.AcctonArchive[0].NPp--;
				}
				st = 4;
			}
		}
		else
		{
			if (InType != 10)
			{
				UiManager._Instance.playerdata.AcctonArchive[0].NPp--;
			}
			st = 4;
		}
	}

	/// <summary>
	/// For each completed entry matching RebMapId, finds the first innorder row for that NPC whose
	/// level range includes the player's LV. It moves State 1 to 2 and picks a dish. Then it
	/// records the order on the shopinn entry whose Id equals id. If several completed entries
	/// match, the last one's dish is kept.
	/// </summary>
	private void DealGoods()
	{
		for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
		{
			if (UiManager._Instance.playerdata.completed[i].Id != RebMapId)
			{
				continue;
			}
			for (int j = 0; j < DataManager._Instance.innorder.Count; j++)
			{
				if (DataManager._Instance.innorder[j].NpcId == UiManager._Instance.playerdata.completed[i].Npcid && UiManager._Instance.playerdata.AcctonArchive[0].LV >= DataManager._Instance.innorder[j].MinLv && UiManager._Instance.playerdata.AcctonArchive[0].LV <= DataManager._Instance.innorder[j].MaxLv)
				{
					if (UiManager._Instance.playerdata.completed[i].State == 1)
					{
						UiManager._Instance.playerdata.completed[i].State = 2;
					}
					// The int Random.Range upper bound is exclusive, so the +1 includes MaxFood.
					shopid = Random.Range(DataManager._Instance.innorder[j].MinFood, DataManager._Instance.innorder[j].MaxFood + 1);
					break;
				}
			}
		}
		for (int k = 0; k < UiManager._Instance.playerdata.shopinn.Count; k++)
		{
			if (UiManager._Instance.playerdata.shopinn[k].Id == id)
			{
				UiManager._Instance.playerdata.shopinn[k].State = 3;
				UiManager._Instance.playerdata.shopinn[k].NpcId = DataManager._Instance.innguest[ShopDeal.str].NpcId;
				UiManager._Instance.playerdata.shopinn[k].OrderDishes = shopid;
				UiManager._Instance.playerdata.shopinn[k].Index = id;
				break;
			}
		}
	}

	/// <summary>
	/// Reads the tip level from AcctonTree, using the seat's name as the index. The name must parse
	/// as an integer or int.Parse throws. Indices beyond the list give 0.
	/// </summary>
	private int Tip()
	{
		int num = int.Parse(Build.gameObject.transform.name);
		if (num < UiManager._Instance.playerdata.AcctonTree.Count)
		{
			return UiManager._Instance.playerdata.AcctonTree[num].state;
		}
		return 0;
	}

	/// <summary>
	/// Pays Mbo/20 per tip level plus Mbo/10, with each division done first. With Mbo 1000 and Tip
	/// 2: 50*2 + 100 = 200. Nothing is shown when the total is 0 or less. It then starts the timed
	/// stay (st 5) for Time seconds.
	/// </summary>
	public void DoThing(int Time, int over_type)
	{
		long num = UiManager._Instance.playerdata.AcctonArchive[0].Mbo / 20 * Tip() + UiManager._Instance.playerdata.AcctonArchive[0].Mbo / 10;
		if (num > 0)
		{
			Tools.BoNShow(num);
			Vector2 vector = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			if (vector.x > 0f && vector.y > 0f)
			{
				GameObject gameObject = Object.Instantiate(Resources.Load("GoldExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
				gameObject.transform.Find("Bg/Text").GetComponent<Text>().text = num.ToString();
				gameObject.transform.position = new Vector3(vector.x, vector.y + 80f, 0f);
			}
		}
		DoTime = Time;
		st = 5;
	}

	private void NpcSpeak()
	{
		Tools.HinSpeakPanel(gameObject, 638);
	}

	/// <summary>
	/// Waits T one-second steps and then releases the seat. Because a coroutine runs up to its
	/// first yield when started, T &lt;= 0 calls OpenGo at once. StopAllCoroutines stops every
	/// coroutine on this component, not just this one.
	/// </summary>
	private IEnumerator byTimeSubtract(int T)
	{
		while (T > 0)
		{
			yield return new WaitForSeconds(1f);
			T--;
		}
		OpenGo();
		StopAllCoroutines();
	}

	/// <summary>
	/// Ends room hopping once TuRoom is back at MyRoom, otherwise asks Leoron for the next hop.
	/// </summary>
	private void TuLeve()
	{
		if (TuRoom == MyRoom)
		{
			gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
			st = 3;
		}
		else
		{
			Leoron();
		}
	}

	/// <summary>
	/// Starts the leave route with the walk animation on.
	/// </summary>
	private void ToLeve()
	{
		gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
		st = 3;
	}

	/// <summary>
	/// Releases the seat the same way the end of state 5 does: it decrements NowNpc, unparents, and
	/// starts the leave route.
	/// </summary>
	private void OpenGo()
	{
		Room.gameObject.GetComponent<Room>().NowNpc = Room.gameObject.GetComponent<Room>().NowNpc - 1;
		base.gameObject.transform.parent = null;
		gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
		st = 3;
	}

	/// <summary>
	/// Shows speech line chatID over this NPC.
	/// </summary>
	private void ShopChat(int chatID)
	{
		Tools.HinSpeakPanel(gameObject, chatID);
	}
}
