/*
 * Chooses which inn the shop scene uses and spawns guest NPCs there with their paths and effect
 * children. Init and InitC pick an inn from DataManager tables, filtered by the player's progress
 * held in UiManager. They then copy that inn's entry and exit waypoints into the static Positions
 * and LeavePositions arrays; MyWay copies a contiguous range of rows. The spawner methods first
 * clear that static state, then pick a guest row into str and create it through Tools at a chosen
 * point. Each configures the guest's ShopNpcMove or ShopCar component and attaches hidden effect
 * children. All selection state is static, so each call's result stays until a later call
 * overwrites or resets it.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds static selection state plus two instance fields; every method shown is static and needs no
/// instance.
/// </summary>
public class ShopDeal : MonoBehaviour
{
    /// <summary>
    /// Entry waypoints of the chosen inn, filled by Init or by MyWay with type 1; every spawner
    /// resets it to an empty array.
    /// </summary>
    public static Vector3[] Positions;
    /// <summary>
    /// Id of the selected inn. Init sets it from the picked row or the requested Id, InitC sets it
    /// even when no inn row matches, and spawners reset it to 0.
    /// </summary>
    public static int id;
    /// <summary>
    /// Positions in the DataManager inn list of rows that passed Init's filter, possibly repeated;
    /// only Init reads it.
    /// </summary>
    static int[] shopGui;
    /// <summary>
    /// Index into the innguest table of the guest most recently spawned; 0 after a reset.
    /// </summary>
    public static int str;
    /// <summary>
    /// RebMapId copied from the selected inn row; 0 after a reset.
    /// </summary>
    public static int RebMapId;
    /// <summary>
    /// Exit waypoints of the chosen inn, built like Positions but from the row's OutWay.
    /// </summary>
    public static Vector3[] LeavePositions;
    public int innway;
    public int Po;
    /// <summary>
    /// Selects an inn and builds its paths. With type 0, an inn qualifies when its Type is 0 and
    /// the first shopinn entry with its Id has State 0. A completed entry must also have the inn's
    /// RebMapId as its Id, and some innorder row must share that entry's Npcid. One qualifying inn
    /// is then chosen at random. Any other type is taken as an inn Id and checked the same way. If
    /// nothing qualifies, the static fields keep their previous values.
    /// </summary>
    public static void Init(int type)
    {
        if (type == 0)
        {
            // index is the write cursor for the second pass; length is the count produced by the
            // first.
            int index = 0;
            int length = 0;
            // The first pass only counts, so shopGui can be sized exactly. The second pass must
            // apply identical tests, or index would run past length.
            for (int i = 0; i < DataManager._Instance.inn.Count; i++)
            {
                if (DataManager._Instance.inn[i].Type == 0)
                {
                    for (int m = 0; m < UiManager._Instance.playerdata.shopinn.Count; m++)
                    {
                        if (DataManager._Instance.inn[i].Id == UiManager._Instance.playerdata.shopinn[m].Id)
                        {
                            for (int m1 = 0; m1 < UiManager._Instance.playerdata.completed.Count; m1++)
                            {
                                if (DataManager._Instance.inn[i].RebMapId == UiManager._Instance.playerdata.completed[m1].Id)
                                {
                                    for (int n = 0; n < DataManager._Instance.innorder.Count; n++)
                                    {
                                        if (DataManager._Instance.innorder[n].NpcId == UiManager._Instance.playerdata.completed[m1].Npcid
                                            && UiManager._Instance.playerdata.shopinn[m].State == 0)
                                        {
                                            // Counted once per matching completed entry, because
                                            // the break leaves only the innorder loop. An inn
                                            // matched by two completed entries is counted, and
                                            // later stored, twice, which doubles its chance of
                                            // being picked.
                                            length++;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Only the first shopinn entry with this Id is considered; later
                            // duplicates are ignored.
                            break;
                        }
                    }
                }
            }

            // Sized by the count above; a length of 0 means no inn qualifies and the pick below is
            // skipped.
            shopGui = new int[length];
            // Second pass repeats the first pass's tests and writes each hit into shopGui in
            // inn-list order.
            for (int i = 0; i < DataManager._Instance.inn.Count; i++)
            {
                if (DataManager._Instance.inn[i].Type == 0)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.shopinn.Count; j++)
                    {
                        if (DataManager._Instance.inn[i].Id == UiManager._Instance.playerdata.shopinn[j].Id)
                        {
                            for (int m = 0; m < UiManager._Instance.playerdata.completed.Count; m++)
                            {
                                if (DataManager._Instance.inn[i].RebMapId == UiManager._Instance.playerdata.completed[m].Id)
                                {
                                    for (int n = 0; n < DataManager._Instance.innorder.Count; n++)
                                    {
                                        if (DataManager._Instance.innorder[n].NpcId == UiManager._Instance.playerdata.completed[m].Npcid
                                            && UiManager._Instance.playerdata.shopinn[j].State == 0)
                                        {
                                            // Stores the row's position in the inn list, not its
                                            // Id; the Id is read back from that row at pick time.
                                            shopGui[index] = i;
                                            index++;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }

                }
            }
            // Skipped when nothing qualifies, leaving Positions, LeavePositions, id and RebMapId
            // as they were.
            if (shopGui.Length != 0)
            {
                // Reseeds Unity's global generator from the clock. The cast keeps only the low 32
                // bits of the tick count, and two calls within the same tick start from the same
                // seed and make the same picks.
                UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                // The integer Range excludes its upper bound, so c runs from 0 to Length - 1; with
                // three stored entries c is 0, 1 or 2.
                int c = UnityEngine.Random.Range(0, shopGui.Length);
                // a is a position in the inn list; id and RebMapId are copied from that row.
                int a = shopGui[c];
                id = DataManager._Instance.inn[a].Id;
                RebMapId = DataManager._Instance.inn[a].RebMapId;
                int InWay = 0;
                int OutWay = 0;
                int cx = 0;
                int cy = 0;
                // Counts innway rows whose Id equals the inn's InWay or OutWay, so a path is every
                // row sharing that Id. When InWay equals OutWay, the same row lands in both
                // arrays.
                for (int m = 0; m < DataManager._Instance.innway.Count; m++)
                {
                    if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[a].InWay)
                    {
                        cx++;
                    }
                    if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[a].OutWay)
                    {
                        cy++;
                    }
                }

                // Arrays are sized from the counts, so the fill loop's cursors never exceed them;
                // a path Id with no rows gives an empty array.
                Positions = new Vector3[cx];
                LeavePositions = new Vector3[cy];
                
                // Waypoints keep the order the rows have in the innway list; for example, rows 3,
                // 7 and 9 with the matching Id become entries 0, 1 and 2.
                for (int m = 0; m < DataManager._Instance.innway.Count; m++)
                {
                    if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[a].InWay)
                    {
                        Vector3 h = new Vector3(DataManager._Instance.innway[m].WayX, DataManager._Instance.innway[m].WayY, DataManager._Instance.innway[m].WayZ);
                        Positions[InWay] = h;
                        InWay++;
                    }
                    if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[a].OutWay)
                    {
                        Vector3 h1 = new Vector3(DataManager._Instance.innway[m].WayX, DataManager._Instance.innway[m].WayY, DataManager._Instance.innway[m].WayZ);
                        LeavePositions[OutWay] = h1;
                        OutWay++;
                    }
                }
            }
        }
        else
        {
            Debug.Log("gej");
            // FD records whether the requested inn passes the same filter as the type 0 branch.
            bool FD = false;
            for (int i = 0; i < DataManager._Instance.inn.Count; i++)
            {
                if (DataManager._Instance.inn[i].Id == type)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.shopinn.Count; j++)
                    {
                        if (DataManager._Instance.inn[i].Id == UiManager._Instance.playerdata.shopinn[j].Id)
                        {
                            for (int z = 0; z < UiManager._Instance.playerdata.completed.Count; z++)
                            {
                                // Unlike the type 0 branch, only the first completed entry with a
                                // matching Id is tried. The break below ends the search after it,
                                // whether or not an innorder row matched.
                                if (DataManager._Instance.inn[i].RebMapId == UiManager._Instance.playerdata.completed[z].Id)
                                {
                                    for (int n = 0; n < DataManager._Instance.innorder.Count; n++)
                                    {
                                        if (DataManager._Instance.innorder[n].NpcId == UiManager._Instance.playerdata.completed[z].Npcid
                                            && UiManager._Instance.playerdata.shopinn[j].State == 0)
                                        {
                                            FD = true;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // Only the first inn row with the requested Id is examined.
                    break;
                }

            }

            // A second search finds the same row again to build its paths; when FD is false
            // nothing is changed.
            if (FD)
            {
                for (int i = 0; i < DataManager._Instance.inn.Count; i++)
                {
                    if (DataManager._Instance.inn[i].Id == type)
                    {
                        // id takes the requested value, which equals the matched row's Id.
                        id = type;
                        RebMapId = DataManager._Instance.inn[i].RebMapId;
                        int InWay = 0;
                        int OutWay = 0;
                        int cx = 0;
                        int cy = 0;
                        // Same count-then-fill path building as the type 0 branch, using this
                        // row's InWay and OutWay.
                        for (int m = 0; m < DataManager._Instance.innway.Count; m++)
                        {
                            if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[i].InWay)
                            {
                                cx++;
                            }
                            if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[i].OutWay)
                            {
                                cy++;
                            }
                        }

                        Positions = new Vector3[cx];
                        LeavePositions = new Vector3[cy];

                        for (int m = 0; m < DataManager._Instance.innway.Count; m++)
                        {
                            if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[i].InWay)
                            {
                                Vector3 h = new Vector3(DataManager._Instance.innway[m].WayX, DataManager._Instance.innway[m].WayY, DataManager._Instance.innway[m].WayZ);
                                Positions[InWay] = h;
                                InWay++;
                            }
                            if (DataManager._Instance.innway[m].Id == DataManager._Instance.inn[i].OutWay)
                            {
                                Vector3 h1 = new Vector3(DataManager._Instance.innway[m].WayX, DataManager._Instance.innway[m].WayY, DataManager._Instance.innway[m].WayZ);
                                LeavePositions[OutWay] = h1;
                                OutWay++;
                            }
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Alternate inn selection that acts only when type is 0; other values do nothing. It picks an
    /// inn Id from 1 up to the archived RoomId. For that row it picks random entry and exit routes,
    /// each given as a range of innway positions, and copies them through MyWay.
    /// </summary>
    public static void InitC(int type)
    {
        if (type == 0)
        {
            // Reseeds the shared generator from the clock, as in Init.
            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
            // Range(0, RoomId) yields 0 to RoomId - 1, so A is 1 to RoomId; with RoomId 3, A is 1,
            // 2 or 3.
            int A = UnityEngine.Random.Range(0, UiManager._Instance.playerdata.AcctonArchive[0].RoomId) + 1;
            // id is set before the lookup, so it holds A even when no inn row has that Id; the
            // paths then stay unchanged.
            id = A;
            for (int i = 0; i < DataManager._Instance.inn.Count; i++)
            {
                if (DataManager._Instance.inn[i].Id == A)
                {
                    // Here InWay and OutWay act as route counts: InWay 3 gives In of 0, 1 or 2,
                    // while InWay 1 always gives 0.
                    int In = UnityEngine.Random.Range(0, DataManager._Instance.inn[i].InWay);
                    int ON = UnityEngine.Random.Range(0, DataManager._Instance.inn[i].OutWay);
                    // In 2 selects the C pair and 1 the B pair. Every other value, including
                    // anything above 2, selects the A pair. Each pair's O and P values bound a
                    // range of innway rows.
                    if (In == 2)
                    {
                        MyWay(DataManager._Instance.inn[i].InCO, DataManager._Instance.inn[i].InCP, 1);
                    }
                    else if (In == 1)
                    {
                        MyWay(DataManager._Instance.inn[i].InBO, DataManager._Instance.inn[i].InBP, 1);
                    }
                    else
                    {
                        MyWay(DataManager._Instance.inn[i].InAO, DataManager._Instance.inn[i].InAP, 1);
                    }
                    // The exit route is chosen the same way from the Out pairs and written to
                    // LeavePositions.
                    if (ON == 2)
                    {
                        MyWay(DataManager._Instance.inn[i].OutCO, DataManager._Instance.inn[i].OutCP, 2);
                    }
                    else if (ON == 1)
                    {
                        MyWay(DataManager._Instance.inn[i].OutBO, DataManager._Instance.inn[i].OutBP, 2);
                    }
                    else
                    {
                        MyWay(DataManager._Instance.inn[i].OutAO, DataManager._Instance.inn[i].OutAP, 2);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Copies innway rows o through p - 1 into Positions when type is 1, or into LeavePositions for
    /// any other type. Unlike Init, it addresses rows by list position rather than by Id. For o 4
    /// and p 9, D is 5 and the array holds rows 4 to 8 in order. If p equals o, the array is empty.
    /// If p is below o, the size is negative, and array creation throws.
    /// </summary>
    static void MyWay(int o, int p, int type)
    {
        // M is the write cursor into the new array, running from 0 to D - 1 while i runs from o.
        int M = 0;
        int D = p - o;
        if (type == 1)
        {
            Positions = new Vector3[D];
            for (int i = o; i < p; i++)
            {
                Vector3 h = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                Positions[M] = h;
                M++;
            }
        }
        else
        {
            LeavePositions = new Vector3[D];
            for (int i = o; i < p; i++)
            {
                Vector3 h = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                LeavePositions[M] = h;
                M++;
            }
        }
    }

    /// <summary>
    /// Spawns a guest at one of eight points. It clears the static selection, picks a random guest
    /// row and a slot that differs from the previous one, then creates the NPC through
    /// Tools.GenerateS. It starts the guest's ShopNpcMove or ShopCar with route 1 and attaches two
    /// hidden effects.
    /// </summary>
    public static void NpcGo()
    {
        // This reset discards whatever Init or InitC chose earlier.
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        // Fg is 1 to 7, since the integer upper bound is excluded.
        int Fg = UnityEngine.Random.Range(1, 8);
        // Once the archived NOpId exceeds 2, any row from 1 to Count - 1 can be picked; before
        // that, only rows 1 to 40, so innguest then needs at least 41 rows. Row 0 is never picked
        // here.
        if (UiManager._Instance.playerdata.AcctonArchive[0].NOpId > 2)
        {
            str = UnityEngine.Random.Range(1, DataManager._Instance.innguest.Count);
        }
        else
        {
            str = UnityEngine.Random.Range(1, 41);
        }
        // A repeat of the last slot is avoided by stepping one on: previous Po 4 with Fg 4 gives
        // Po 5. A repeated 7 becomes 8, which only the final else covers, so Po ranges from 1 to
        // 8.
        if (Fg == UiManager._Instance.Po)
        {
            Fg += 1;
            UiManager._Instance.Po = Fg;
        }
        else
        {
            UiManager._Instance.Po = Fg;
        }
        Vector3 H;
        // Each slot number maps to a fixed world point; 8, and any value outside 1 to 7, uses
        // (179, 2, 92).
        if (UiManager._Instance.Po == 1)
        {
            H = new Vector3(175, 2, 90);
        }
        else if (UiManager._Instance.Po == 2)
        {
            H = new Vector3(175, 2, 92);
        }
        else if (UiManager._Instance.Po == 3)
        {
            H = new Vector3(175, 2, 94);
        }
        else if (UiManager._Instance.Po == 4)
        {
            H = new Vector3(176, 2, 93);
        }
        else if (UiManager._Instance.Po == 5)
        {
            H = new Vector3(176, 2, 91);
        }
        else if (UiManager._Instance.Po == 6)
        {
            H = new Vector3(177, 2, 92);
        }
        else if (UiManager._Instance.Po == 7)
        {
            H = new Vector3(178, 2, 92);
        }
        else
        {
            H = new Vector3(179, 2, 92);
        }
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        // InnId 0 sends the guest to ShopNpcMove; any other value uses ShopCar. The spawned object
        // must carry the component for its branch, or the GetComponent calls fail.
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            // The route number goes in through PosDo before Init, the order every spawner here
            // uses; movement is switched on last.
            u.GetComponent<ShopNpcMove>().PosDo(1);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(1);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }

        // Two effect children are parented to the NPC and created inactive. No reference to them
        // is kept, so their names "Tm" and "Pm" are the only way to reach them later.
        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        // Placed 0.2 units back along world z from the NPC, then rotated -90 degrees about x
        // relative to its parent.
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        // The second effect sits 0.5 lower in x, 2 higher in y and 1 higher in z than the NPC's
        // position.
        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }

    /// <summary>
    /// Same slot rotation and effects as NpcGo, with three differences. The guest row is 0 to 40
    /// whatever the archive says, and ShopNpcMove gets InType 10. A guest whose InnId is not 0 has
    /// no movement component set up at all, though it still gets both effects.
    /// </summary>
    public static void AdpGo()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        int Fg = UnityEngine.Random.Range(1, 8);
        // Range(0, 41) gives rows 0 to 40, so innguest needs at least 41 rows.
        str = UnityEngine.Random.Range(0, 41);
        if (Fg == UiManager._Instance.Po)
        {
            Fg += 1;
            UiManager._Instance.Po = Fg;
        }
        else
        {
            UiManager._Instance.Po = Fg;
        }
        Vector3 H;
        if (UiManager._Instance.Po == 1)
        {
            H = new Vector3(175, 2, 90);
        }
        else if (UiManager._Instance.Po == 2)
        {
            H = new Vector3(175, 2, 92);
        }
        else if (UiManager._Instance.Po == 3)
        {
            H = new Vector3(175, 2, 94);
        }
        else if (UiManager._Instance.Po == 4)
        {
            H = new Vector3(176, 2, 93);
        }
        else if (UiManager._Instance.Po == 5)
        {
            H = new Vector3(176, 2, 91);
        }
        else if (UiManager._Instance.Po == 6)
        {
            H = new Vector3(177, 2, 92);
        }
        else if (UiManager._Instance.Po == 7)
        {
            H = new Vector3(178, 2, 92);
        }
        else
        {
            H = new Vector3(179, 2, 92);
        }
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 10;
            u.GetComponent<ShopNpcMove>().PosDo(1);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }


        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Spawns a specific NPC for a car, with no random choice and no reseeding. npcid and temp come
    /// from the caller, and temp is both the spawn point and the EndP given to ShopNpcMove. The
    /// component also receives InType 9, the car object and route 8.
    /// </summary>
    public static void NpcCar(int npcid, GameObject car, Vector3 temp)
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        // The spawned object must have ShopNpcMove, since there is no ShopCar branch here.
        GameObject u = Tools.GenerateS(1, npcid, temp, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        u.GetComponent<ShopNpcMove>().InType = 9;
        u.GetComponent<ShopNpcMove>().MyCar = car;
        u.GetComponent<ShopNpcMove>().EndP = temp;
        u.GetComponent<ShopNpcMove>().PosDo(8);
        u.GetComponent<ShopNpcMove>().Init();
        u.GetComponent<ShopNpcMove>().isMove = true;
        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Spawns any guest row at the fixed point (153, 2, 111), with route 2 for both kinds of
    /// movement component.
    /// </summary>
    public static void QiaoNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        // Picks across the whole table, from 0 to Count - 1. If innguest is empty, Range returns 0
        // and indexing row 0 then throws.
        str = UnityEngine.Random.Range(0, DataManager._Instance.innguest.Count);
        Vector3 H = new Vector3(153, 2, 111);
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            u.GetComponent<ShopNpcMove>().PosDo(2);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(2);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }

        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Same steps as QiaoNpc, but at (175, 1, 109) with route 4.
    /// </summary>
    public static void ChuanNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        str = UnityEngine.Random.Range(0, DataManager._Instance.innguest.Count);
        Vector3 H = new Vector3(175, 1, 109);
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            u.GetComponent<ShopNpcMove>().PosDo(4);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(4);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }
        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Same steps as QiaoNpc, but at (147, 2, 107) with route 5.
    /// </summary>
    public static void ZhenNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        str = UnityEngine.Random.Range(0, DataManager._Instance.innguest.Count);
        Vector3 H = new Vector3(147, 2, 107);
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            u.GetComponent<ShopNpcMove>().PosDo(5);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(5);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }
        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Spawns at (147, 2, 77) with route 6, picking only rows 0 to 40. It always uses ShopNpcMove
    /// without checking InnId, so every row in that range must spawn with that component.
    /// </summary>
    public static void TanNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        str = UnityEngine.Random.Range(0, 41);
        Vector3 H = new Vector3(147, 2, 77);
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        u.GetComponent<ShopNpcMove>().InType = 0;
        u.GetComponent<ShopNpcMove>().PosDo(6);
        u.GetComponent<ShopNpcMove>().Init();
        u.GetComponent<ShopNpcMove>().isMove = true;

        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Same steps as QiaoNpc, but at (153, 2, 65) with route 3.
    /// </summary>
    public static void TieNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        str = UnityEngine.Random.Range(0, DataManager._Instance.innguest.Count);
        Vector3 H = new Vector3(153, 2, 65);
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            u.GetComponent<ShopNpcMove>().PosDo(3);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(3);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }
        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Same steps as QiaoNpc, but at (178.5, 3, 77); walking guests get route 7 while ShopCar
    /// guests get route 6.
    /// </summary>
    public static void FeiNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        str = UnityEngine.Random.Range(0, DataManager._Instance.innguest.Count);
        Vector3 H = new Vector3(178.5f, 3, 77);
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            u.GetComponent<ShopNpcMove>().PosDo(7);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(6);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }
        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Repeats NpcGo step for step, with the same guest range rule, the same slot rotation through
    /// UiManager's Po and the same route 1 setup.
    /// </summary>
    public static void ZmNpc()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        int Fg = UnityEngine.Random.Range(1, 8);
        if (UiManager._Instance.playerdata.AcctonArchive[0].NOpId > 2)
        {
            str = UnityEngine.Random.Range(1, DataManager._Instance.innguest.Count);
        }
        else
        {
            str = UnityEngine.Random.Range(1, 41);
        }
        if (Fg == UiManager._Instance.Po)
        {
            Fg += 1;
            UiManager._Instance.Po = Fg;
        }
        else
        {
            UiManager._Instance.Po = Fg;
        }
        Vector3 H;
        if (UiManager._Instance.Po == 1)
        {
            H = new Vector3(175, 2, 90);
        }
        else if (UiManager._Instance.Po == 2)
        {
            H = new Vector3(175, 2, 92);
        }
        else if (UiManager._Instance.Po == 3)
        {
            H = new Vector3(175, 2, 94);
        }
        else if (UiManager._Instance.Po == 4)
        {
            H = new Vector3(176, 2, 93);
        }
        else if (UiManager._Instance.Po == 5)
        {
            H = new Vector3(176, 2, 91);
        }
        else if (UiManager._Instance.Po == 6)
        {
            H = new Vector3(177, 2, 92);
        }
        else if (UiManager._Instance.Po == 7)
        {
            H = new Vector3(178, 2, 92);
        }
        else
        {
            H = new Vector3(179, 2, 92);
        }
        GameObject u = Tools.GenerateS(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        if (DataManager._Instance.innguest[str].InnId == 0)
        {
            u.GetComponent<ShopNpcMove>().InType = 0;
            u.GetComponent<ShopNpcMove>().PosDo(1);
            u.GetComponent<ShopNpcMove>().Init();
            u.GetComponent<ShopNpcMove>().isMove = true;
        }
        else
        {
            u.GetComponent<ShopCar>().PosDo(1);
            u.GetComponent<ShopCar>().Init();
            u.GetComponent<ShopCar>().st = 1;
        }

        GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
        Fk.name = "Tm";
        Fk.transform.name = "Tm";
        Fk.gameObject.SetActive(false);
        Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
        Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        GameObject Hs = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
        Hs.name = "Pm";
        Hs.transform.name = "Pm";
        Hs.gameObject.SetActive(false);
        Hs.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
        Hs.transform.localRotation = Quaternion.Euler(-90, 0, 0);
    }
    /// <summary>
    /// Spawns a random guest through Tools.GenerateTWO at (50, 2, 31) and copies its InnId into
    /// ShopNpcMove.innway. It does not reseed, so it continues from the current Unity Random state.
    /// </summary>
    public static void Generate()
    {
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        str = 0;
        RebMapId = 0;
        str = UnityEngine.Random.Range(0, DataManager._Instance.innguest.Count);
        Vector3 H = new Vector3(50, 2, 31);
        GameObject u = Tools.GenerateTWO(1, DataManager._Instance.innguest[str].NpcId, H, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        // Only ShopNpcMove is touched here, so every guest row must spawn with it; there is no
        // PosDo or Init call.
        u.GetComponent<ShopNpcMove>().isMove = true;
        u.GetComponent<ShopNpcMove>().innway = DataManager._Instance.innguest[str].InnId;
        // Attaches a single effect: Effects_zzz when innway is 0, otherwise Effects_yinfu at the
        // raised offset. Both are named "Tm", whereas the other spawners name the yinfu child
        // "Pm".
        if (u.GetComponent<ShopNpcMove>().innway == 0)
        {
            GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_zzz"), u.transform) as GameObject;
            Fk.name = "Tm";
            Fk.transform.name = "Tm";
            Fk.gameObject.SetActive(false);
            Fk.transform.position = new Vector3(u.transform.position.x, u.transform.position.y, u.transform.position.z - 0.2f);
            Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        }
        else
        {
            GameObject Fk = UnityEngine.Object.Instantiate(Resources.Load("Obj/Effects/Effects_yinfu"), u.transform) as GameObject;
            Fk.name = "Tm";
            Fk.transform.name = "Tm";
            Fk.gameObject.SetActive(false);
            Fk.transform.position = new Vector3(u.transform.position.x - 0.5f, u.transform.position.y + 2, u.transform.position.z + 1);
            Fk.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        }

    }

    /// <summary>
    /// The body is empty, so calling this changes nothing.
    /// </summary>
    public static void SeatNpc()
    {

    }

}
