/*
 * Walks a character along a loop of waypoints from DataManager.innway, from a start index to a
 * target index. While moving, each arrival earns ore and a random drop that is stored as mail.
 * Init chooses the speed from whether the player owns a car and starts FixedUpdate-driven
 * movement. When the target is reached, Dj stops the animation, Home resets the pose and sets
 * UiManager.TuanOK to 2, and then the component disables itself. XunD keeps the Mnpc's Op in step
 * with the current waypoint.
 */
using UnityEngine;

public class TuanGo : MonoBehaviour
{
    public float speed;
    bool Go;
    int Op;
    int Tp;
    Vector3 Pd;
    bool ForB;
    private int Type;
    Vector3 Cc;
    /// <summary>
    /// o is the start waypoint, p is the target waypoint, and type is the lowest drop index Huoqu
    /// may choose.
    /// </summary>
    public void Init(int o,int p,int type)
    {
        Op = o;
        Tp = p;
        Type = type;
        XunD(Op);
        ForB = true;
        Cc = this.transform.localScale;
        // With a car the speed is 6 units per second, otherwise 4. The Animator's Speed parameter
        // gets the same value.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Car > 0)
        {
            speed = 6f;
            this.gameObject.transform.GetComponent<Animator>().SetFloat("Speed", speed);
        }
        else
        {
            speed = 4f;
            this.gameObject.transform.GetComponent<Animator>().SetFloat("Speed", speed);
        }
       
        // If start and target are the same, the walk finishes at once without moving.
        if (Op==Tp)
        {
            Dj();
        }
        else
        {
            Go = true;
        }

    }
    /// <summary>
    /// Stores the index on the Mnpc and caches that waypoint's full position in Pd, which is the
    /// point MoveT moves toward.
    /// </summary>
    void XunD(int p)
    {
        UiManager._Instance.Mnpc.transform.GetComponent<MrNpc>().Op = p;
        Pd = new Vector3(DataManager._Instance.innway[p].WayX,DataManager._Instance.innway[p].WayY, DataManager._Instance.innway[p].WayZ);
    }
    void FixedUpdate()
    {
        // Movement runs only while Go is set. Init sets it and Dj clears it.
        if (Go)
        {
            MoveT();
        }
    }

   
    public void Dj()
    {
        Debug.Log("dj");
        Go = false;
        // Both branches set the animation speed to 0, so having a car makes no difference here.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Car > 0)
        {
            this.gameObject.transform.GetComponent<Animator>().SetFloat("Speed", 0f);
        }
        else
        {
            this.gameObject.transform.GetComponent<Animator>().SetFloat("Speed", 0f);
        }

        Home();
        
        // Disabling the component stops FixedUpdate until something enables it and calls Init
        // again.
        this.gameObject.transform.GetComponent<TuanGo>().enabled = false;

    }

    void Home()
    {
        // The finish pose is a fixed local position and rotation, whatever the last waypoint was.
        gameObject.transform.localPosition = new Vector3(69, 2, 60);
        gameObject.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Tools.HinPanel(DataManager._Instance.language[336].StrShow);
        Op = 0;
        Tp = 0;
        UiManager._Instance.TuanOK = 2;

    }

    /// <summary>
    /// Picks a drop row and adds its mail id to the player's mail. If the id is already there, that
    /// entry's state count goes up by 1. Otherwise a new entry is added with state 1.
    /// </summary>
    private void Huoqu()
    {
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        // Range with int arguments excludes the upper bound. With Type 10 the index falls in
        // 10..24, so drop needs at least Type+15 rows.
        var randomValue = UnityEngine.Random.Range(Type, Type +15);
        bool ForT = true;
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            
            if (UiManager._Instance.playerdata.maildata[i].Id == DataManager._Instance.drop[randomValue].Ratio)
            {
                UiManager._Instance.playerdata.maildata[i].state += 1;
                ForT = false;
                break;
            }

        }
        if (ForT)
        {
            MailData mail = new MailData();
            mail.Id = DataManager._Instance.drop[randomValue].Ratio;
            mail.state = 1;
            mail.orderNum = 1;
            UiManager._Instance.playerdata.maildata.Add(mail);


        }
    }

    void MoveT()
    {

        // The look target uses the character's own height, so it turns only around the vertical
        // axis.
        Vector3 Lo =new Vector3(DataManager._Instance.innway[Op].WayX, this.gameObject.transform.position.y, DataManager._Instance.innway[Op].WayZ);
        this.gameObject.transform.LookAt(Lo);

        // Each physics step moves at most speed times fixedDeltaTime. At speed 4 with a 0.02 s
        // step that is 0.08 units.
        this.gameObject.transform.localPosition = Vector3.MoveTowards(this.gameObject.transform.localPosition, Pd, speed * Time.fixedDeltaTime);

        // Within 0.2 units the position snaps exactly onto the waypoint. Every waypoint reached,
        // the target included, gives 1 ore and one drop.
        if (Vector3.Distance(Pd, this.transform.localPosition) < 0.2f)
        {
            this.transform.localPosition = Pd;
            UiManager._Instance.playerdata.AcctonArchive[0].Ore += 1;
            Huoqu();
            // Waypoints whose Type is not 0 hide the character by setting its scale to zero. Type
            // 0 restores the scale saved in Init.
            if (DataManager._Instance.innway[Op].Type == 0)
            {
                this.transform.localScale = Cc;
            }
            else
            {
                this.transform.localScale = Vector3.zero;
            }
            
            if (Op==Tp)
            {
                Dj();
                
            }
            else
            {
                // Intermediate waypoints show the speech bubble for that waypoint's Id before
                // moving on.
                Tools.HinSpeakPanel(this.gameObject,DataManager._Instance.innway[Op].Id);

                // Advances until Op reaches Tp, wrapping after index 59 back to 0.
                Op += 1;
                // This requires innway to hold at least 60 entries for the loop indices to be
                // valid.
                if (Op > 59)
                {
                    Op = 0;
                }
                XunD(Op);

            }

           
           
        }
    }
}
