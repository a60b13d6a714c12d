/*
 * A truck drives along a chosen set of waypoints, claims a free parking slot, parks and pays out
 * periodic rewards, then leaves through two exit points and destroys itself. PosDo picks the entry
 * path. FixedUpdate runs one movement or work step per physics tick according to st, and each step
 * moves st forward on arrival. Slot occupancy lives in the shared player data: mapPn entries are
 * marked taken or free, and AcctonArchive[0].NCar counts taken slots against the MCar cap. UpCar
 * is the outside call that ends parking and starts the return trip.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Random = UnityEngine.Random;

public class ShopCar : MonoBehaviour
{
    //car state
    public int NpcID;
    /// <summary>
    /// Hidden when the truck parks and shown again, riding, by UpCar.
    /// </summary>
    public GameObject Npc;
    /// <summary>
    /// Stage of the trip read by FixedUpdate: 1 entering, 2 to the slot's approach point, 3 into
    /// the slot, 4 parked and paying, 5 back to the approach point, 6 leaving; 0 or any other value
    /// does nothing.
    /// </summary>
    public int st = 0;
    //貨車的庫存
    public int Food=0;
    public int Ore=0;
    /// <summary>
    /// Zero until FindCarp claims a slot; Lev frees the mapPn entry with this Id.
    /// </summary>
    public int CarPid = 0;   //停車位編號
    private Vector3 isTerminus;        //定位點
    private Vector3 CarP;    //停車位置
    /// <summary>
    /// Filled from the slot's Rotation fields but used only as a world position: the point driven
    /// to before and after parking.
    /// </summary>
    private Vector3 CarPT;   //停車位置出口
    private Vector3 End;                   //出口
    private Vector3 Endo;                 //出口2
    /// <summary>
    /// Waypoints walked in index order by MoveInto; PosDo fills them.
    /// </summary>
    public Vector3[] IntoPos;
    public Vector3[] OutPos;

    /// <summary>
    /// Float sent to the Animator's "Speed" parameter, while the private Speed below is the
    /// movement rate in units per second.
    /// </summary>
    public float speed = 0.8f;
    //動畫速度
    private float Speed = 3;
    // 走道point
    private int Intoindex = 0;
    private int Outindex = 0;
    private float PcTime = 0;
    private int mtt = 0;
    /// <summary>
    /// Exit stage for GoOut: 1 heads to Endo first, 0 heads to End and then destroys the truck.
    /// </summary>
    private int goty = 0;//2步驟

    public void Init()
    {
        isTerminus = new Vector3(165, 2, 92);
        // Endo (x 168) is reached before End (x 186) on the way out.
        gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
        End = new Vector3(186, 2, 92);
        Endo = new Vector3(168, 2, 92.5f);
    }

    public void UpCar()
    {
        Npc.gameObject.SetActive(true);
        Npc.GetComponent<Animator>().SetBool("Ride", true);
        // Restarting the timer and moving to stage 5 stops the stage-4 payouts and sends the truck
        // back toward CarPT.
        PcTime = 25;
        gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
        st = 5;
    }

    private void UpBo()
    {
        // Integer division truncates, e.g. Mbo 1003 gives 200, and any Mbo below 5 gives 0.
        long reward = (UiManager._Instance.playerdata.AcctonArchive[0].Mbo / 5);
        Tools.BoNShow(reward);      
        var screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position); 
        // The floating label is created only when the truck projects to positive screen x and y,
        // and is placed 80 pixels above that point.
        if (screenPos.x > 0 && screenPos.y > 0)
        {
            GameObject max = Instantiate(Resources.Load("GoldExpPanel"), UiManager._Instance.Canvas.transform) as GameObject;
            max.transform.Find("Bg/Text").GetComponent<Text>().text = Tools.Xians(reward);
            max.transform.position = new Vector3(screenPos.x, screenPos.y+80, 0); 
        }
    }

    /// <summary>
    /// Types 1 to 6 each replace IntoPos with a fixed route ending at x 163–165, z 91.5; any other
    /// type leaves both arrays as they were.
    /// </summary>
    public void PosDo(int type)
    {
        //min stop
        if (type == 1)
        {
            IntoPos = new Vector3[1];
            OutPos = new Vector3[1];
            IntoPos[0] = new Vector3(165,2,91.5f);
            OutPos[0] = new Vector3(1,1,1);
        }
        //左側 3 by 4 & 5 by 3
        if (type == 2)
        {
            IntoPos = new Vector3[3];
            OutPos = new Vector3[2];
            IntoPos[0] = new Vector3(153,2,109);
            IntoPos[1] = new Vector3(163,2,109);
            IntoPos[2] = new Vector3(163,2,91.5f);
            OutPos[0] = new Vector3(1, 2, 1);
            OutPos[1] = new Vector3(1, 2, 1);
        }
        //左3
        if (type == 3)
        {
            IntoPos = new Vector3[3];
            OutPos = new Vector3[3];
            IntoPos[0] = new Vector3(153,2,75);
            IntoPos[1] = new Vector3(163,2,75);
            IntoPos[2] = new Vector3(163,2,91.5f);
            OutPos[0] = new Vector3(1, 1, 1);
            OutPos[1] = new Vector3(1, 1, 1);
            OutPos[2] = new Vector3(1, 1, 1);
        }
        //右方 6 by 5 & 2 by 2 
        if (type == 4)
        {
            IntoPos = new Vector3[6];
            OutPos = new Vector3[3];
            IntoPos[0] = new Vector3(175, 1, 108);
            IntoPos[1] = new Vector3(175, 2, 105.5f); 
            IntoPos[2] = new Vector3(175, 2, 105); 
            IntoPos[3] = new Vector3(172, 2, 105);
            IntoPos[4] = new Vector3(172, 2, 91.5f);
            IntoPos[5] = new Vector3(163, 2, 91.5f);
            OutPos[0] = new Vector3(1, 1, 1);
            OutPos[1] = new Vector3(1, 1, 1);
            OutPos[2] = new Vector3(1, 1, 1);
        }
        //上方 6 by 3 & 1 by 2
        if (type == 5)
        {
            IntoPos = new Vector3[2];
            OutPos = new Vector3[3];
            IntoPos[0] = new Vector3(163, 2, 107);
            IntoPos[1] = new Vector3(163, 2, 91.5f);
            OutPos[0] = new Vector3(1, 1, 1);
            OutPos[1] = new Vector3(1, 1, 1);
            OutPos[2] = new Vector3(1, 1, 1);
        }
        //下方 2 by 5 & 5 by 3 
        if (type == 6)
        {
            IntoPos = new Vector3[6];
            OutPos = new Vector3[3];
            IntoPos[0] = new Vector3(177.5f, 3, 77);
            IntoPos[1] = new Vector3(177.5f, 2.5f, 77);
            IntoPos[2] = new Vector3(175.5f, 2.5f, 77); 
            IntoPos[3] = new Vector3(174.5f, 2, 77); 
            IntoPos[4] = new Vector3(164, 2, 77);
            IntoPos[5] = new Vector3(164, 2, 91.5f);
            OutPos[0] = new Vector3(1, 1, 1);
            OutPos[1] = new Vector3(1, 1, 1);
            OutPos[2] = new Vector3(1, 1, 1);
        }

        gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
    }

    private void FindCarp()
    {
        // Claims the first mapPn entry whose Num is 0 (free) by setting it to 1 and counting it in
        // NCar; if none is free, CarPid keeps its previous value.
        for (int i = 0; i < UiManager._Instance.playerdata.mapPn.Count; i++)
        {
            if (UiManager._Instance.playerdata.mapPn[i].Num == 0)
            {
                UiManager._Instance.playerdata.mapPn[i].Num = 1;
                CarPid = UiManager._Instance.playerdata.mapPn[i].Id;
                UiManager._Instance.playerdata.AcctonArchive[0].NCar ++;
                break;
            }
        }

        if (CarPid > 0)
        {
            for (int i = 0; i < DataManager._Instance.mappron.Count; i++)
            {
                if (DataManager._Instance.mappron[i].Id == CarPid)
                {
                    // Slots with Id above 5 park facing yaw 90 and Ids 1 to 5 face yaw 270, e.g.
                    // Id 3 gives mtt 1 and 270 degrees in MoveT.
                    if(DataManager._Instance.mappron[i].Id > 5)
                        mtt = 0;
                    else
                        mtt = 1;
                    CarP = new Vector3(DataManager._Instance.mappron[i].PositionX,
                        DataManager._Instance.mappron[i].PositionY,
                        DataManager._Instance.mappron[i].PositionZ);
                    CarPT = new Vector3(DataManager._Instance.mappron[i].RotationX,
                        DataManager._Instance.mappron[i].RotationY,
                        DataManager._Instance.mappron[i].RotationZ);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Time.deltaTime read inside the methods called from here returns the fixed step, so movement
    /// is Speed times that step per tick.
    /// </summary>
    private void FixedUpdate()
    {
        if (st == 1)   //前進
        {
            MoveInto();
        }
        else if (st == 2)   //貨車移動
        {
            MoveT();
        }  
        else if (st == 3)   //移動至點 npc出列
        {
            MoveP();
        }
        else if (st == 4)   //npc處理貨物
        {
            // PcTime starts at 0, so a new truck pays its first reward on its first tick in this
            // stage and then one every 25 seconds.
            PcTime -= Time.fixedDeltaTime;
            if (PcTime < 0)
            {
                PcTime = 25;//貨車工作分紅Bo
                UpBo();
            }
        }
        else if (st == 5)   // npc歸位  貨車前往荷物
        {
            MoveG();
        }
        else if (st == 6)
        {
            GoOut();
        }
    }

    private void DoThing()
    {
        // A slot is sought only while fewer are taken than the cap allows; otherwise the truck
        // shows hint 55 and goes straight to the exit.
        if (UiManager._Instance.playerdata.AcctonArchive[0].MCar > UiManager._Instance.playerdata.AcctonArchive[0].NCar)
        {
            FindCarp();
            gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
            st = 2;
        }
        else
        {
            Tools.HinSpeakPanel(gameObject,55);//你車位不夠!!
            gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
            goty = 1;
            st = 6;
        }
    }

    private void MoveInto()
    {
        // Catches an index already past the end, such as an empty route, before IntoPos is
        // indexed.
        if (Intoindex > IntoPos.Length - 1)
        {
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            DoThing();
            return;
        }
        // The target keeps the truck's own height so LookAt only turns it around the vertical
        // axis.
        Vector3 tr = new Vector3(IntoPos[Intoindex].x,gameObject.transform.position.y,IntoPos[Intoindex].z);
        gameObject.transform.LookAt(tr);
        gameObject.transform.localPosition = Vector3.MoveTowards(gameObject.transform.localPosition,IntoPos[Intoindex],Speed * Time.deltaTime);
        if (Vector3.Distance(IntoPos[Intoindex], transform.position) < 0.2f)
        {
            Intoindex++;
        }
        // Reaching the last waypoint on this tick snaps the truck onto it and hands over to
        // DoThing, which sets st to 2 or 6 so this method stops being called.
        if (Intoindex > IntoPos.Length - 1)
        {
            gameObject.transform.position = IntoPos[Intoindex - 1];
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            DoThing();
            return;
        }
    }

    private void MoveG()
    {
        // The slot is released as soon as the truck is back at the approach point, before it
        // drives out.
        gameObject.transform.LookAt(CarPT);
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,CarPT,Speed * Time.deltaTime);
        if (Vector3.Distance(CarPT, transform.position) < 0.2f)
        {
            Lev();
            goty = 1;
            st = 6;
        }
    }

    private void Lev()
    {
        for (int i = 0; i < UiManager._Instance.playerdata.mapPn.Count; i++)
        {
            if (UiManager._Instance.playerdata.mapPn[i].Id == CarPid)
            {
                UiManager._Instance.playerdata.mapPn[i].Num =0;
                UiManager._Instance.playerdata.AcctonArchive[0].NCar--;
                break;
            }
        }
    }

    private void MoveT()
    {
        gameObject.transform.LookAt(CarPT);
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,CarPT,Speed * Time.deltaTime);
        if (Vector3.Distance(CarPT, transform.position) < 0.2f)
        {
            // Snapping to the exact point and a fixed yaw lines the truck up so that MoveP's
            // straight run into CarP starts from the same pose each time.
            gameObject.transform.position = CarPT;
            if(mtt==0)
                gameObject.transform.rotation = Quaternion.Euler(0,90,0);
            else
                gameObject.transform.rotation = Quaternion.Euler(0,270,0);
            st = 3;
        }
    }
    
    private void MoveP()
    {
        gameObject.transform.LookAt(CarP);
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,CarP,Speed * Time.deltaTime);
        if (Vector3.Distance(CarP, transform.position) < 0.2f)
        { 
            // Stopping the animation here keeps the parked truck still while stage 4 pays rewards.
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            DoNpc();
            st = 4;
        }
    }

    private void DoNpc()
    {
        Npc.gameObject.SetActive(false);
        // The NPC is hidden first and then handed over with this truck and its approach point.
        ShopDeal.NpcCar(NpcID,gameObject,CarPT);
    }

    private void GoOut()
    {
        // Arriving at Endo switches goty to 0 so the next ticks drive on to End; a truck that
        // reached stage 6 with goty still 0 goes straight to End.
        if (goty == 0)
        {
            gameObject.transform.LookAt(End);
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,End,Speed * Time.deltaTime);
            if (Vector3.Distance(End, transform.position) < 0.2f)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                Destroy(gameObject);
            }
        }
        else if (goty == 1)
        {
            gameObject.transform.LookAt(Endo);
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,Endo,Speed * Time.deltaTime);
            if (Vector3.Distance(Endo, transform.position) < 0.2f)
            {
                goty = 0;
            }
        }
    }
}
