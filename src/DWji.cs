/*
 * Runs a hen-like agent through a work cycle tied to a saved building record. OpenLay sets Zt to 2
 * and calls Storage(1), which stamps the current UTC second count into the record. FixedUpdate
 * then moves the agent toward the JW anchor with MoveH, switches to Zt 3 on arrival, and polls
 * CurrentTime on each physics step. When the record's MakingTime has passed, LayEgg spawns the
 * product under JW and Zt becomes 4. The trigger handlers react only while isJC is set and Zt is
 * neither 2 nor 3. Build and JW are found once in Start from the grandparent transform, which must
 * have a child named FZ.
 */
using UnityEngine;
//=========================
// 脚本名字：代理者鸡
// 脚本作用：代理者消耗材料进行工作
//=========================
public class DWji : MonoBehaviour
{
    /// <summary>
    /// 状态
    /// </summary>
    public int Zt;
    /// <summary>
    /// 判断是否正在进行工作
    /// </summary>
    private bool isJC;
    /// <summary>
    /// 是否回去
    /// </summary>
    private bool isBackH;
    /// <summary>
    /// 工作时间
    /// </summary>
    private int MakeTime;
    /// <summary>
    /// 鸡蛋Id
    /// </summary>
    int str;
    /// <summary>
    /// 数量
    /// </summary>
    int Number;
    /// <summary>
    /// 父级
    /// </summary>
    private GameObject Build;
    /// <summary>
    /// 这只小鸡的户口
    /// </summary>
    private GameObject JW;
    /// <summary>
    /// 普通走动速度
    /// </summary>
    private float WalkSpeed;
    /// <summary>
    /// 跑动速度
    /// </summary>
    private float RunSpeed;
    /// <summary>
    /// 回去的坐标
    /// </summary>
    Vector3 mb;
    /// <summary>
    /// 鸡蛋
    /// </summary>
    GameObject JD;
    /// <summary>
    /// 暂时的时间
    /// </summary>
    private float Ztime;
    /// <summary>
    /// 时间是否暂停
    /// </summary>
    private bool iskeepTiem;
    /// <summary>
    /// 目的地
    /// </summary>
    Vector3 End;
    /// <summary>
    /// 工作范围
    /// </summary>
    public float WorkRange;
    public GameObject go;
    /// <summary>
    /// 是否谈话状态
    /// </summary>
    private bool istalk;
    /// <summary>
    /// 累计拉屎次数
    /// </summary>
    private int Times;
    /// <summary>
    /// 是否休息
    /// </summary>
    private bool isRest;
    private float RestTime;
    private bool isEgg;
    
    private void Start()
    {
        isJC = false;
        // Build is the agent's grandparent and JW is that object's child FZ. Transform.Find
        // returns null when FZ is missing, and the .gameObject access on the next line then
        // throws, so the hierarchy must provide FZ.
        Build = this.gameObject.transform.parent.transform.parent.gameObject;
        JW = this.gameObject.transform.parent.transform.parent.gameObject.transform.Find("FZ").gameObject;
        End = this.transform.position;
        Zt = 0;
        isBackH = false;
        // MakeTime (30), str (3054) and Number (1) are the values Storage(1) writes into the
        // record as MakingTime, MakingObj and MakingNumberObj.
        MakeTime = 30;
        str = 3054;
        Number = 1;
        iskeepTiem = true;
        Ztime = 30f;
        WalkSpeed = 0.5f;
        RunSpeed = 1f;
        WorkRange = 3f;
        istalk = false;
        Times = 0;
        isRest = false;
        RestTime = 5f;
        JD = null;
        isEgg = false;
    }
    /// <summary>
    /// The hen's own loop, which its private MoveH and the CurrentTime count need: fed (Zt 2) it
    /// runs home, and there it lays (Zt 3) until CurrentTime finds the work time passed.
    /// </summary>
    private void FixedUpdate()
    {
        if (Zt == 2)
        {
            MoveH();
            // mb shares the agent's own y (see MoveH), so this 0.1 check measures only horizontal
            // distance to JW.
            if (Vector3.Distance(this.transform.position, mb) < 0.1f)
            {
                // Arriving sets Zt 3, so from the next physics step FixedUpdate stops moving the
                // agent and polls CurrentTime instead.
                Zt = 3;
                isBackH = false;
                this.GetComponent<Animator>().SetFloat("speed", 0);
                this.GetComponent<Animator>().SetBool("lay", true);
            }
        }
        else if (Zt == 3)
        {
            // Seconds counted from DateTime's tick origin; Storage(1) writes UpTime on the same
            // scale, so CurrentTime can subtract the two directly.
            CurrentTime(new System.TimeSpan(System.DateTime.UtcNow.Ticks).TotalSeconds);
        }
    }
    /// <summary>
    /// 离开暂时工作状态
    /// </summary>
    void OutBusy()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (!isJC)
        {
            return;
        }
        // OpenLay also turns the collider off for these states; this check ignores any contact
        // that still arrives.
        if (Zt == 2 || Zt ==3)
        {
            return;
        }
        if (other.tag == "Role" && other.gameObject.transform.name == "Player")
        {
            // The walk animation stops while the player stays in range; OnTriggerExit clears
            // istalk and restores speed 0.9.
            istalk = true;
            this.GetComponent<Animator>().SetFloat("speed", 0);
        }
        # region 碰撞道具
        // Any non-Role contact turns the agent toward a point along its right side, with End's y
        // fixed at 2. Each turn adds to Times, and more than five turns set isRest.
        if (other.tag!="Role")       
        {
            Vector3 v = new Vector3(this.transform.right.x, this.transform.position.y, this.transform.right.z);
            v = v.normalized * 5f;
            End = new Vector3(this.transform.position.x + v.x, 2, this.transform.position.z + v.z);
            this.gameObject.transform.LookAt(End);
            Times++;
            if(Times>5)
            {
                isRest = true;
            }
        }
        #endregion

    }
    private void OnTriggerExit(Collider other)
    {
        if (!isJC)
        {
            return;
        }
        if (Zt == 2 || Zt == 3)
        {
            return;
        }
        if (other.tag == "Role" && other.gameObject.transform.name == "Player")
        {
            istalk = false;
            
            this.GetComponent<Animator>().SetFloat("speed", 0.9f);
        }
    }
    
    /// <summary>
    /// Spawns the product through Tools.GenerateTWO, then parents it to JW at local zero, so it
    /// sits exactly on JW wherever it was spawned. CurrentTime calls this when the time is up, and
    /// Storage(0) calls it at once.
    /// </summary>
    public void LayEgg(int NpcID)
    {
        JD = Tools.GenerateTWO(1, NpcID, JW.transform.position,0,0,0,
            UiManager._Instance.WeaponRig,UiManager._Instance.WeaponLeft,UiManager._Instance.BackObj,0);
        JD.name = "JD";
        JD.transform.name = "JD";
        JD.transform.SetParent(JW.gameObject.transform);
        JD.transform.localPosition = Vector3.zero;
        isEgg = true;
    }
    public void OpenLay()
    {
        Zt = 2;
        // The collider stays off until CurrentTime turns it back on when the product is ready, so
        // no trigger events fire on the way home.
        this.gameObject.transform.GetComponent<CapsuleCollider>().enabled = false;
        isBackH = true;
        isRest = false;
        istalk = false;
        Times = 0;
        RestTime = 5f;
        this.GetComponent<Animator>().SetFloat("speed", 1.5f);
        // Writes the start time into the building record; CurrentTime later reads it back from the
        // same record.
        Storage(1);
    }
    /// <summary>
    /// 移动
    /// </summary>
    void Move()
    {
        // Farther than 10 units from JW, the agent heads back with a step of at most 5 units in
        // x/z toward JW and keeps its current height.
        if (Vector3.Distance(this.gameObject.transform.position,JW.transform.position)>10)
        {
            End = JW.transform.position- this.transform.position;
            End = End.normalized * 5f;
            End = new Vector3(this.transform.position.x+End.x,this.transform.position.y,this.transform.position.z+End.z);
        }
        else if(Vector3.Distance(this.gameObject.transform.position, End)<0.1f)
        {

            var a = Random.Range(-1f, 1f);
            var b = Random.Range(-1f, 1f);
            // A zero offset would normalize to a zero vector and leave End at the current
            // position, so a tiny x offset keeps a direction.
            if (a == 0f && b == 0f)
            {
                a = 0.01f;
            }
            End = new Vector3(this.transform.position.x+a,this.transform.position.y,this.transform.position.z + b);
            End -= this.transform.position;
            End = End.normalized * 5f;
            // End lies 5 units away on the x/z plane. Example: a=0.3, b=-0.4 gives direction (0.6,
            // 0, -0.8) and End at position + (3, 0, -4). Like obstacle turns, each new target adds
            // to Times.
            End = new Vector3(this.transform.position.x + End.x, this.transform.position.y, this.transform.position.z + End.z);
            Times++;
            if (Times > 5)
            {
                isRest = true;
            }
        }
        this.gameObject.transform.LookAt(End);
        this.transform.position = Vector3.MoveTowards(this.transform.position, End, WalkSpeed * Time.fixedDeltaTime);
    }
    /// <summary>
    /// 移动
    /// </summary>
    void MoveH()
    {
        // The target keeps the agent's own y, so LookAt does not tilt it and it moves only
        // horizontally. At RunSpeed 1 it covers 1 unit per second of fixed steps.
        mb = new Vector3(JW.transform.position.x, this.transform.position.y,JW.transform.position.z);
        this.transform.LookAt(mb);
        this.transform.position = Vector3.MoveTowards(this.transform.position, mb, RunSpeed * Time.fixedDeltaTime);

    }
    /// <summary>
    /// 示当前时间
    /// </summary>
    /// <param name="T"></param>
    public void CurrentTime(double T)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            // The record is matched by building Id and by exact float equality with the local
            // position of Build's parent. If nothing matches, nothing changes and Zt stays 3.
            if (Build.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID
                && Build.transform.parent.localPosition.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x
                && Build.transform.parent.localPosition.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y
                && Build.transform.parent.localPosition.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                // Example: UpTime 1000, T 1012 and MakingTime 30 give time 12, so tm is 18 and
                // Ztime holds 18. At T 1030, time reaches 30 and the branch below runs.
                double time = T - UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime;
                if (time >= UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime)
                {
                    // Zt 4 means FixedUpdate no longer calls CurrentTime on later physics steps.
                    Zt = 4;
                    iskeepTiem = true;
                    this.gameObject.transform.GetComponent<CapsuleCollider>().enabled = true;
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.9f);
                    this.gameObject.GetComponent<Animator>().SetBool("lay", false);
                    LayEgg(UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj);
                }
                else
                {
                    // (int)time truncates, so 12.7 elapsed seconds out of 30 leaves 18.
                    int tm = UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime - (int)time;
                    Ztime = tm;
                    iskeepTiem = false;
                }
            }
        }
    }
    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="order"></param>
    public void Storage(int order)
    {
        //存储切换状态//进行解除
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            //做一个简单的判断 先存储这个建筑物 如果这个建筑物里面没有加工
            if (Build.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID
                && Build.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x
                && Build.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y
                && Build.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                // Order 1 starts a job at the current time. Order 0 marks the job done
                // (isManufacture 2) and lays the product at once. Any other value clears the
                // record and sets Zt 1.
                if (order == 1)//增加
                {
                    System.DateTime time = System.DateTime.UtcNow;
                    System.TimeSpan ts = new System.TimeSpan(time.Ticks);
                    // This local str shadows the field, so the field is read as this.str below.
                    double str = ts.TotalSeconds;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 1;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime = str;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime = MakeTime;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = this.str;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = Number;
                }
                else if(order==0)
                {
                    UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 2;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = this.str;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = Number;
                    LayEgg(this.str);
                    Zt = 4;
                }
                else 
                {
                    UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 0;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = 0;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = 0;
                    Zt = 1;
                }
            }
        }
    }
}
