/*
 * Drives a family NPC through scripted trips to work, to leisure and to sleep, each as a walk out
 * and a walk back along waypoint paths. The paths are built from DataManager's innway table. The
 * integer isMove is a state code that FixedUpdate dispatches on every physics step, and each
 * handler sets the next code when its walk or timed pause ends. Init, GoWork, GoYule and GoSleep
 * are the entry points. Going out disables NpcMoveAi, and InHome or OnHome re-enable it at the end
 * of the return walk. Leisure trips are gated by a completion check against the player's data, and
 * finishing leisure or sleep resets the player's family record through HuiFu.
 */
using UnityEngine;

public class FamilyAi : MonoBehaviour
{
    /// <summary>
    /// Key used to find the family row in DataManager.family (DoYule) and the player's entry in
    /// playerdata.myfamily (HuiFu).
    /// </summary>
    public int FamID;

    public int NpcId;

    /// <summary>
    /// 站位 为休息类型的时候默认为1
    /// </summary>
    public int Sta;

    public int Buff;

    /// <summary>
    /// Path Id for the walk to work: GWorkWay collects every innway row with this Id, in table
    /// order, into WgL. WbP, RgP, RbP, SgP and SbP feed WbL, RgL, RbL, SgL and SbL the same way.
    /// </summary>
    public int WgP;

    public int WbP;

    public int RgP;

    public int RbP;

    public int SgP;

    public int SbP;

    /// <summary>
    /// 转向
    /// </summary>
    public int Tr;

    /// <summary>
    /// Units per second for MoveTowards; with the default 4 and a 0.02 s fixed step, each
    /// FixedUpdate advances 0.08 units.
    /// </summary>
    public int Speed = 4;

    /// <summary>
    /// State code: 0 idle, 1 to 6 walk WgL, WbL, RgL, RbL, SgL, SbL, 7 to 9 are 5-second pauses
    /// that end in GoHome, the leisure return and the sleep return respectively.
    /// </summary>
    private int isMove;

    /// <summary>
    /// Each path array is built lazily and only once: its builder returns early when the array is
    /// non-null, so a later change to the path Id is not picked up.
    /// </summary>
    public Vector3[] WgL;

    public Vector3[] WbL;

    public Vector3[] RgL;

    public Vector3[] RbL;

    public Vector3[] SgL;

    public Vector3[] SbL;

    /// <summary>
    /// Waypoint cursor shared by all six walks; every walk resets it to 0 when it finishes so the
    /// next path starts at its first point.
    /// </summary>
    private int index;

    /// <summary>
    /// Countdown in seconds for states 7 to 9; reset to 5 whenever a pause starts or ends.
    /// </summary>
    public float WTime = 5;

    /// <summary>
    /// Once true, DoYule skips the completion check for the rest of this component's life.
    /// </summary>
    private bool isYLok;

    /// <summary>
    /// Set when DoYule has scheduled a JcYL retry, so the pending Invoke can be cancelled once the
    /// check passes.
    /// </summary>
    private bool m;

    /// <summary>
    /// 1 enters the 5-second pause that leads into GoHome, 2 starts leisure, 3 starts sleep; any
    /// other value changes nothing.
    /// </summary>
    public void Init(int n)
    {
        if (n == 1)
        {
            //设定在家
            isMove = 7;
            return;
        }
        if (n == 2)
        {
            //设定娱乐
            GoYule();
            return;
        }
        if (n == 3)
        {
            //设定睡觉
            GoSleep();
            return;
        }
    }
    
    private void GWorkWay()
    {
        // A cached array means the table is scanned at most once per path per component.
        if (WgL != null)
            return;
        // First pass only counts matches so the array can be sized exactly; an Id with no rows
        // gives an empty array.
        int j = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == WgP)
            {
                j++;
            }
        }
        WgL = new Vector3[j];
        // This local shadows the field m and serves only as the write position; the second pass
        // copies matches in the same row order as the table.
        int m = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == WgP)
            {
                Vector3 pos = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                WgL[m] = pos;
                m++;
            }
        }
    }
    /// <summary>
    /// Same two-pass build as GWorkWay, from WbP into WbL.
    /// </summary>
    private void BWorkWay()
    {
        if (WbL != null)
            return;
        int j = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == WbP)
            {
                j++;
            }
        }
        WbL = new Vector3[j];
        int m = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == WbP)
            {
                Vector3 pos = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                WbL[m] = pos;
                m++;
            }
        }
    }
    /// <summary>
    /// Same two-pass build, from RgP into RgL.
    /// </summary>
    private void GYuleWay()
    {
        if (RgL != null)
            return;
        int j = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == RgP)
            {
                j++;
            }
        }
        RgL = new Vector3[j];
        int m = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == RgP)
            {
                Vector3 pos = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                RgL[m] = pos;
                m++;
            }
        }
    }
    /// <summary>
    /// Same two-pass build, from RbP into RbL.
    /// </summary>
    private void BYuleWay()
    {
        if (RbL != null)
            return;
        int j = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == RbP)
            {
                j++;
            }
        }
        RbL = new Vector3[j];
        int m = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == RbP)
            {
                Vector3 pos = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                RbL[m] = pos;
                m++;
            }
        }
    }
    /// <summary>
    /// Same two-pass build, from SgP into SgL.
    /// </summary>
    private void GSleepWay()
    {
        if (SgL != null)
            return;
        int j = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == SgP)
            {
                j++;
            }
        }
        SgL = new Vector3[j];
        int m = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == SgP)
            {
                Vector3 pos = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                SgL[m] = pos;
                m++;
            }
        }
    }
    /// <summary>
    /// Same two-pass build, from SbP into SbL.
    /// </summary>
    private void BSleepWay()
    {
        if (SbL != null)
            return;
        int j = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == SbP)
            {
                j++;
            }
        }
        SbL = new Vector3[j];
        int m = 0;
        for (int i = 0; i < DataManager._Instance.innway.Count; i++)
        {
            if (DataManager._Instance.innway[i].Id == SbP)
            {
                Vector3 pos = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                SbL[m] = pos;
                m++;
            }
        }
    }

    /// <summary>
    /// At most one handler runs per physics step because each branch returns; state 0 does nothing.
    /// </summary>
    void FixedUpdate()
    {
        if (isMove > 0)
        {
            if (isMove == 1)
            {
                WgMove();
                return;
            }
            if (isMove == 2)
            {
                WbMove();
                return;
            }
            if (isMove == 3)
            {
                RgMove();
                return;
            }
            if (isMove == 4)
            {
                RbMove();
                return;
            }
            if (isMove == 5)
            {
                SgMove();
                return;
            }
            if (isMove == 6)
            {
                SbMove();
                return;
            }
            if (isMove == 7)
            {
                // Pauses count down by the fixed step, so from 5 one lasts about 250 steps at 0.02
                // s.
                WTime -= Time.fixedDeltaTime;
                if (WTime < 0)
                {
                    WTime = 5;
                    isMove = 0;
                    GoHome();

                }
                return;
            }
            if (isMove == 8)
            {
                WTime -= Time.fixedDeltaTime;
                if (WTime < 0)
                {
                    WTime = 5;
                    // Clearing isMove before the follow-up lets the follow-up set the next state
                    // itself.
                    isMove = 0;
                    // Order matters: Tuoli releases the NPC from its spot, HuiFu resets the
                    // player's record, then YuleB starts the return walk.
                    Tuoli();
                    HuiFu();
                    YuleB();
                    
                }
                return;
            }
            if (isMove == 9)
            {
                WTime -= Time.fixedDeltaTime;
                if (WTime < 0)
                {
                    WTime = 5;
                    isMove = 0;
                    Tuoli();
                    HuiFu();
                    SleepB();
                }
                return;
            }
        }
    }

    /// <summary>
    /// 脱离
    /// </summary>
    private void Tuoli()
    {
        // Hides PBuff, found as a child of the NPC's grandparent object.
        transform.parent.gameObject.transform.parent.gameObject.transform.Find("PBuff").gameObject.SetActive(false);
        // Parenting under the sibling TL and zeroing local position and rotation puts the NPC
        // exactly on TL's pose; SetParent(null) afterwards keeps that world pose.
        transform.SetParent(transform.parent.gameObject.transform.Find("TL").gameObject.transform);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(0, 0, 0);
        // Clears the leisure animation flags before the walk back.
        GetComponent<Animator>().SetBool("Yule", false);
        GetComponent<Animator>().SetInteger("YLtype", 0);
        transform.SetParent(null);
    }
    /// <summary>
    /// 恢复状态b
    /// </summary>
    private void HuiFu()
    {
        // Only the first entry with this FamID is examined; the reset to state 1 with zeroed buff,
        // Prop and PropN applies only if its state is 3.
        for (int i = 0; i < UiManager._Instance.playerdata.myfamily.Count; i++)
        {
            if (UiManager._Instance.playerdata.myfamily[i].Id == FamID)
            {
                if (UiManager._Instance.playerdata.myfamily[i].state == 3)
                {
                    UiManager._Instance.playerdata.myfamily[i].state = 1;
                    UiManager._Instance.playerdata.myfamily[i].buff = 0;
                    UiManager._Instance.playerdata.myfamily[i].Prop = 0;
                    UiManager._Instance.playerdata.myfamily[i].PropN = 0;
                }
                break;
            }
        }
    }

    /// <summary>
    /// 去buff
    /// </summary>
    private void QDbuff()
    {
        // Removes the first child named Buff, the marker that GoHome or GoYule attaches.
        Destroy(transform.Find("Buff").gameObject);
    }

    private void SleepB()
    {
        // Builds the sleep return path, then state 6 walks it.
        BSleepWay();
        GetComponent<Animator>().SetFloat("Speed", 1.5f);
        isMove = 6;
    }
    private void YuleB()
    {
        // Builds the leisure return path, then state 4 walks it.
        BYuleWay();
        GetComponent<Animator>().SetFloat("Speed", 1.5f);
        isMove = 4;
    }
    private void WgMove()
    {
        // Target flattened to the NPC's own height so LookAt turns it only around the vertical
        // axis.
        Vector3 p = new Vector3(WgL[index].x, gameObject.transform.position.y, WgL[index].z);
        gameObject.transform.LookAt(p);

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, WgL[index], Speed * Time.fixedDeltaTime);
        // A waypoint counts as reached within 0.2 units, and the cursor moves on in the same step.
        if (Vector3.Distance(WgL[index], transform.position) < 0.2f)
        {
            index++;
        }
        // Past the last waypoint: snap onto it, stop the walk animation and reset the cursor.
        if (index > WgL.Length - 1)
        {
            gameObject.transform.position = WgL[index - 1];
            GetComponent<Animator>().SetFloat("Speed", 0);
            index = 0;
            // The NPC is then parked at a fixed position and enters a fresh 5-second pause in
            // state 7, which ends in GoHome.
            gameObject.transform.position = new Vector3(100, -100, 100);
            WTime = 5;
            isMove = 7;
        }
    }
    private void WbMove()
    {
        Vector3 p = new Vector3(WbL[index].x, gameObject.transform.position.y, WbL[index].z);
        gameObject.transform.LookAt(p);

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, WbL[index], Speed * Time.fixedDeltaTime);
        if (Vector3.Distance(WbL[index], transform.position) < 0.2f)
        {
            index++;
        }
        if (index > WbL.Length - 1)
        {
            gameObject.transform.position = WbL[index - 1];
            GetComponent<Animator>().SetFloat("Speed", 0);
            isMove = 0;
            index = 0;
            // End of the return walk from work.
            InHome();
        }
    }
    /// <summary>
    /// 回家
    /// </summary>
    private void InHome()
    {
        // Gives control back to NpcMoveAi, re-enables the collider and turns the NPC to yaw Tr in
        // degrees.
        gameObject.transform.GetComponent<NpcMoveAi>().enabled = true;
        gameObject.transform.GetComponent<CapsuleCollider>().enabled = true;
        gameObject.transform.rotation = Quaternion.Euler(0, Tr, 0);
    }
    /// <summary>
    /// 去家
    /// </summary>
    private void OnHome()
    {
        // Same three steps as InHome; called at the end of the return walks from leisure and
        // sleep.
        gameObject.transform.GetComponent<NpcMoveAi>().enabled = true;
        gameObject.transform.GetComponent<CapsuleCollider>().enabled = true;
        gameObject.transform.rotation = Quaternion.Euler(0, Tr, 0);
    }

    private void RgMove()
    {
        Vector3 p = new Vector3(RgL[index].x, gameObject.transform.position.y, RgL[index].z);
        gameObject.transform.LookAt(p);

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, RgL[index], Speed * Time.fixedDeltaTime);
        if (Vector3.Distance(RgL[index], transform.position) < 0.2f)
        {
            index++;
        }
        if (index > RgL.Length - 1)
        {
            gameObject.transform.position = RgL[index - 1];
            GetComponent<Animator>().SetFloat("Speed", 0);
            isMove = 0;
            index = 0;
            // Arrival at the leisure spot.
            InYule();
        }
    }

    private void InYule()
    {

        gameObject.GetComponent<CapsuleCollider>().enabled = true;
        // Starts state 8, a 5-second stay, and removes the Buff marker added by GoYule.
        WTime = 5;
        isMove = 8;
        QDbuff();
    }


    private void RbMove()
    {
        Vector3 p = new Vector3(RbL[index].x, gameObject.transform.position.y, RbL[index].z);
        gameObject.transform.LookAt(p);

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, RbL[index], Speed * Time.fixedDeltaTime);
        if (Vector3.Distance(RbL[index], transform.position) < 0.2f)
        {
            index++;
        }
        if (index > RbL.Length - 1)
        {
            gameObject.transform.position = RbL[index - 1];
            GetComponent<Animator>().SetFloat("Speed", 0);
            isMove = 0;
            index = 0;
            OnHome();
        }
    }

    private void SgMove()
    {
        Vector3 p = new Vector3(SgL[index].x, gameObject.transform.position.y, SgL[index].z);
        gameObject.transform.LookAt(p);

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, SgL[index], Speed * Time.fixedDeltaTime);
        if (Vector3.Distance(SgL[index], transform.position) < 0.2f)
        {
            index++;
        }
        if (index > SgL.Length - 1)
        {
            gameObject.transform.position = SgL[index - 1];
            GetComponent<Animator>().SetFloat("Speed", 0);
            isMove = 0;
            index = 0;
            // Arrival at the sleep spot.
            InSleep();
        }
    }

    /// <summary>
    /// 睡觉
    /// </summary>
    private void InSleep()
    {
        gameObject.GetComponent<CapsuleCollider>().enabled = true;
        WTime = 5;
        // State 9 waits 5 seconds, then FixedUpdate runs Tuoli, HuiFu and SleepB.
        isMove = 9;
    }


    private void SbMove()
    {
        Vector3 p = new Vector3(SbL[index].x, gameObject.transform.position.y, SbL[index].z);
        gameObject.transform.LookAt(p);

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, SbL[index], Speed * Time.fixedDeltaTime);
        if (Vector3.Distance(SbL[index], transform.position) < 0.2f)
        {
            index++;
        }
        if (index > SbL.Length - 1)
        {
            gameObject.transform.position = SbL[index - 1];
            GetComponent<Animator>().SetFloat("Speed", 0);
            isMove = 0;
            index = 0;
            OnHome();
        }
    }

    /// <summary>
    /// 去家
    /// </summary>
    private void GoHome()
    {

        // Adds a Buff001 marker as a child named Buff, 0.85 units above the NPC; CLBuff and QDbuff
        // find it by that name.
        GameObject bobo = Instantiate(Resources.Load("Obj/Scenery/Buff001"), gameObject.transform) as GameObject;
        bobo.name = "Buff";
        bobo.transform.name = "Buff";
        bobo.transform.localPosition = Vector3.up * 0.85f;

        // Moves the NPC to a fixed point before the return path is walked.
        gameObject.transform.position = new Vector3(31, 2, 21);
        BWorkWay();
        GetComponent<Animator>().SetFloat("Speed", 1.5f);
        isMove = 2;
    }

    /// <summary>
    /// 上班
    /// </summary>
    public void GoWork()
    {
        GWorkWay();
        Tools.HinSpeakPanel(gameObject, 778);

        // NpcMoveAi is off for the scripted walk; InHome turns it back on.
        gameObject.transform.GetComponent<NpcMoveAi>().enabled = false;
        GetComponent<Animator>().SetFloat("Speed", 1.5f);
        isMove = 1;
    }

    /// <summary>
    /// 如果有buff則移除  buff
    /// </summary>
    private void CLBuff()
    {
        // Destroy takes effect at the end of the frame, so child indices stay stable during the
        // loop and every direct child named Buff is removed.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(i).name == "Buff")
            {
                Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Target of the delayed retry that DoYule schedules with Invoke.
    /// </summary>
    private void JcYL()
    {
        DoYule();
    }

    private void DoYule()
    {
        // Skipped once a previous check has passed.
        if (!isYLok)
        {
            // Finds the family row for FamID, then the player's completed entry whose Id equals
            // that row's RelaxReB; the check passes only if that entry's Npcid equals Relax. If
            // either lookup finds nothing, isYLok stays false.
            for (int i = 0; i < DataManager._Instance.family.Count; i++)
            {
                if (DataManager._Instance.family[i].Id == FamID)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.completed[j].Id == DataManager._Instance.family[i].RelaxReB)
                        {
                            if (UiManager._Instance.playerdata.completed[j].Npcid == DataManager._Instance.family[i].Relax)
                            {
                                isYLok = true;
                            }
                            else
                            {
                                isYLok = false;
                            }
                            // The ShowTX line is spoken whenever a completed entry matches,
                            // whether or not the check passes.
                            Tools.HinSpeakPanel(gameObject, DataManager._Instance.family[i].ShowTX);
                            break;
                        }
                    }
                    break;
                }
            }
          
            // Each failure schedules another attempt 5 seconds later, so the NPC polls until the
            // check passes and does not start walking before then.
            if (!isYLok)
            {
                Invoke("JcYL", 5);
                m = true;
                return;
            }
            else
            {
                if (m)
                {
                    // Drops any retry still pending once the check has passed.
                    CancelInvoke("JcYL");
                    m = false;
                }
            }
        }

        GYuleWay();

        // From here the leisure walk starts: build RgL, stop NpcMoveAi, and enter state 3.
        gameObject.transform.GetComponent<NpcMoveAi>().enabled = false;
        GetComponent<Animator>().SetFloat("Speed", 1.5f);
        isMove = 3;
    }

    /// <summary>
    /// 娱乐
    /// </summary>
    public void GoYule()
    {
        // Any older marker is removed before the Buff002 marker is attached, so the trip carries
        // only this one.
        CLBuff();
        GameObject bobo = Instantiate(Resources.Load("Obj/Scenery/Buff002"), gameObject.transform) as GameObject;
        bobo.name = "Buff";
        bobo.transform.name = "Buff";
        bobo.transform.localPosition = Vector3.up * 0.85f;
        
        DoYule();
    }

    /// <summary>
    /// 睡觉
    /// </summary>
    public void GoSleep()
    {
        // Clears any marker, then starts the sleep walk in state 5 along SgL.
        CLBuff();
        Tools.HinSpeakPanel(gameObject, 760);
        GSleepWay();
        gameObject.transform.GetComponent<NpcMoveAi>().enabled = false;
        GetComponent<Animator>().SetFloat("Speed", 1.5f);
        isMove = 5;
    }
}
