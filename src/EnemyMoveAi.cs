/*
 * Drives one enemy through a state machine that runs each physics tick. Init copies stats from the
 * attribute row matching Id. The trigger callbacks adopt the object named Player as Go and set
 * isYd (alerted, not chasing) unless it crouches; FixedUpdate promotes that to IsFollow by
 * distance or a cone check, and EnemtMover then closes in by Category, detouring to End while
 * Dbzudang is set. isBusy is set when an attack starts, is cleared only by OutBusy, and freezes
 * movement. SubtractHp deals melee damage, IsArchery and IsBullet launch Trajectory projectiles,
 * and at Hp 0 HpInsufficient runs once and starts removal.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EnemyMoveAi : MonoBehaviour
{
    /// <summary>
    /// 公共数据区
    /// </summary>
    #region 公共数据区

    /// <summary>
    /// 标识
    /// </summary>
    public int Id;

    /// <summary>
    /// 类型
    /// </summary>
    public int Type;

    /// <summary>
    /// 种类
    /// </summary>
    public int Category;

    /// <summary>
    /// 防御
    /// </summary>
    public int Def;

    /// <summary>
    /// 行走速度
    /// </summary>
    public float WalkSpeed;

    /// <summary>
    /// 奔跑速度
    /// </summary>
    public float RunSpeed;

    /// <summary>
    /// 掉落物品标识
    /// </summary>
    public int DieDropId;

    /// <summary>
    /// 掉落npc标识
    /// </summary>
    public int DieDropNpc;

    /// <summary>
    /// 死亡经验
    /// </summary>
    public int DieExp;

    /// <summary>
    /// 攻击次数
    /// </summary>
    public int AttNum;

    /// <summary>
    /// 怪物名称
    /// </summary>
    public int Name;

    /// <summary>
    /// 是否卡住
    /// </summary>
    public bool isKZ;

    #endregion

    /// <summary>
    /// 私有数据区
    /// </summary>
    #region 私有数据区

    /// <summary>
    /// 玩家对象
    /// </summary>
    public GameObject Go;

    /// <summary>
    /// 是否扣除玩家血量
    /// </summary>
    bool SubtractPlayerHp = false;

    /// <summary>
    /// 是否追击玩家
    /// </summary>
    public bool IsFollow;

    /// <summary>
    /// 是否处于忙碌状态
    /// </summary>
    bool isBusy = false;

    /// <summary>
    /// 是否主动追赶
    /// </summary>
    bool isYd = false;

    /// <summary>
    /// 随机数
    /// </summary>
    System.Random random;

    /// <summary>
    /// 移动终点
    /// </summary>
    Vector3 End;

    /// <summary>
    /// 船的移动坐标
    /// </summary>
    public Vector3 ChEnd;

    /// <summary>
    /// 是否主动躲避
    /// </summary>
    bool Dbzudang = false;

    /// <summary>
    /// 死亡之后销毁标记
    /// </summary>
    bool Over = false;

    /// <summary>
    /// 死亡之后资源刷新
    /// </summary>
    public int ResNum;

    /// <summary>
    /// 死亡之后船是否消失
    /// </summary>
    public bool chuan;

    /// <summary>
    /// 船
    /// </summary>
    public GameObject pch;

    #endregion

    /// <summary>
    /// 生命值
    /// </summary>
    public int Hp = 10;

    /// <summary>
    /// 攻击力
    /// </summary>
    public int Attack = 1;

    /// <summary>
    /// 生命不足则触发一次
    /// </summary>
    bool isTrue = true;

    /// <summary>
    /// 怪物销毁时间
    /// </summary>
    float OverTime = 10;

    /// <summary>
    /// Id must be set first: the stats come from the attribute row with the same Id.
    /// </summary>
    public void Init()
    {
        // Linear scan: only the first row whose Id matches is copied, and when none matches every
        // stat keeps the value it already had. Category, DieExp and DieDropNpc are not loaded
        // here.
        for (int i = 0; i < DataManager._Instance.attribute.Count; i++)
        {
            if (DataManager._Instance.attribute[i].Id == Id)
            {
                Name = DataManager._Instance.attribute[i].Name;
                Hp = (int)DataManager._Instance.attribute[i].HP;
                Attack = (int)DataManager._Instance.attribute[i].Attack;
                Def = (int)DataManager._Instance.attribute[i].Defense;
                WalkSpeed = DataManager._Instance.attribute[i].WalkSpeed;
                RunSpeed = DataManager._Instance.attribute[i].RunSpeed;
                DieDropId = (int)DataManager._Instance.attribute[i].DropId;
                break;
            }
        }
    }

    /// <summary>
    /// 定时锁
    /// </summary>
    private void FixedUpdate()
    {
        // The death check sits before the isWhetherAttack gate, so HpInsufficient still fires
        // while attacks are paused; the removal countdown further down only advances while they
        // are on.
        if (Hp <= 0)
        {
            IsFollow = false;

            // HpInsufficient clears isTrue, so the death sequence runs once even though Hp stays
            // at or below zero on every later tick.
            if (isTrue)
            {
                HpInsufficient();
            }
        }

        if (!UiManager._Instance.isWhetherAttack)
        {
            return;
        }

        // isYd means the trigger sensed a non-crouching player but the chase has not started.
        // Under 6 units the enemy commits to IsFollow; from 6 to 8 it stands still facing the
        // player with isAtt on; beyond 8 it forgets Go entirely.
        if (isYd)
        {
            if (!IsFollow)
            {
                if (Vector3.Distance(this.transform.position, Go.transform.position) < 6)
                {
                    isYd = false;
                    IsFollow = true;
                    this.gameObject.GetComponent<Animator>().SetBool("isAtt",true);
                }
                else
                {
                    this.gameObject.transform.LookAt(Go.gameObject.transform);
                    this.gameObject.GetComponent<Animator>().SetFloat("Speed",0);

                    if (Vector3.Distance(this.transform.position, Go.transform.position) > 8)
                    {
                        isYd = false;
                        Go = null;
                        this.gameObject.GetComponent<Animator>().SetBool("isAtt", false);
                    }
                    else
                    {
                        this.gameObject.GetComponent<Animator>().SetBool("isAtt",true);
                    }
                }
            }
            else
            {
                isYd = false;
            }
        }

        // After each move the player's Hp is read from the saved record in AcctonArchive slot 0,
        // so the chase and attack pose stop on the tick that Hp falls below 1.
        if (IsFollow && UiManager._Instance.isWhetherAttack)
        {
            EnemtMover(Go);

            if (UiManager._Instance.playerdata.AcctonArchive[0].Hp < 1)
            {
                Go = null;
                IsFollow = false;

                this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                this.gameObject.GetComponent<Animator>().SetBool("isAtt", false);
            }
        }

        if (!isYd)
        {
            // A remembered but unfollowed player starts the chase when SectorDetect.UmbrellaAttact
            // accepts it with the same 60 and 3 arguments used by the melee check, and the main
            // panel's Skill is called at that moment.
            if (Go != null)
            {
                if (!IsFollow)
                {
                    if (SectorDetect.UmbrellaAttact(this.transform, Go.transform, 60, 3))
                    {
                        IsFollow = true;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                    }
                }
            }
        }

        if (Over)
        {
            // OverTime starts at 10 and is reduced by the fixed step, so with a 0.02 s step the
            // corpse lasts 500 physics ticks before Destroy.
            OverTime -= Time.fixedDeltaTime;

            // With chuan set, pch drifts toward ChEnd at 0.5 units per second and turns 3 degrees
            // per second about two axes until this enemy is destroyed; pch itself is not destroyed
            // here.
            if (chuan)
            {
                if (pch != null)
                {
                    pch.transform.position = Vector3.MoveTowards(pch.transform.position, ChEnd, 0.5f * Time.fixedDeltaTime);
                    pch.transform.Rotate(Vector3.up * 3 * Time.fixedDeltaTime);
                    pch.transform.Rotate(Vector3.forward * 3 * Time.fixedDeltaTime);
                }
            }

            if (OverTime <= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// 触发器检测主角进入
    /// </summary>
    /// <param name="other">其他</param>
    private void OnTriggerEnter(Collider other)
    {
        // Only a collider tagged Role on an object named exactly Player counts, and only while
        // this enemy is alive. A crouching player still becomes Go without raising the alert,
        // which leaves the cone check in FixedUpdate to decide whether it is noticed.
        if (other.tag == "Role")
        {
            if (Hp > 0)
            {
                if (other.gameObject.transform.name == "Player")
                {
                    Go = other.gameObject;

                    if (Go.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                    {
                        isYd = false;
                    }
                    else
                    {
                        isYd = true;
                    }

                    this.gameObject.GetComponent<Animator>().SetBool("isDel", false);
                }
            }
        }
    }

    /// <summary>
    /// 触发器检测内持续
    /// </summary>
    /// <param name="other">其他</param>
    private void OnTriggerStay(Collider other)
    {
        // Runs every physics step the player stays inside, so standing up from a crouch raises the
        // alert and crouching again lowers it.
        if (other.tag == "Role")
        {
            if (Hp > 0)
            {
                if (other.gameObject.transform.name == "Player")
                {
                    Go = other.gameObject;

                    if (Go.gameObject.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                    {
                        isYd = false;
                        return;
                    }

                    isYd = true;
                }
            }
        }
    }

    /// <summary>
    /// 查找指定对象
    /// </summary>
    /// <param name="ZD">游戏对象</param>
    public void FindOther(GameObject ZD)
    {
        // The sidestep target lies 5 units along the enemy's right axis flattened onto the ground,
        // at a fixed height of 2: an enemy at (10, 0, 10) facing +Z (right is +X) gets End (15, 2,
        // 10). Dbzudang then makes EnemtMover run there before it resumes pursuit.
        Vector3 Move = new Vector3(this.transform.right.x, 0f, this.transform.right.z);
        Move = Move.normalized * 5f;
        End = new Vector3(this.transform.position.x + Move.x, 2.0f, this.transform.position.z + Move.z);
        this.gameObject.transform.LookAt(End);

        Dbzudang = true;
    }

    public void FindLeave(GameObject ZD)
    {
        // The retreat target lies 5 units away on both X and Z, on the side opposite ZD: an enemy
        // at (0, 0, 0) with ZD at (3, 0, -2) gives (-5, 2, 5). An equal coordinate counts as not
        // greater, so the step on that axis is positive.
        Vector3 position = this.transform.position;

        if (ZD.gameObject.transform.position.x > this.transform.position.x)
        {
            if (ZD.gameObject.transform.position.z > this.transform.position.z)
            {
                position = new Vector3(position.x - 5, position.y, position.z - 5);
            }
            else
            {
                position = new Vector3(position.x - 5, position.y, position.z + 5);
            }
        }
        else
        {
            if (ZD.gameObject.transform.position.z > this.transform.position.z)
            {
                position = new Vector3(position.x + 5, position.y, position.z - 5);
            }
            else
            {
                position = new Vector3(position.x + 5, position.y, position.z + 5);
            }
        }

        End = new Vector3(position.x, 2.0f, position.z);
        this.gameObject.transform.LookAt(End);

        Dbzudang = true;
    }

    /// <summary>
    /// 怪物移动
    /// </summary>
    /// <param name="end">结束位置</param>
    public void EnemtMover(GameObject end)
    {
        // Detour mode ignores end and runs toward End unless an attack holds isBusy; it ends once
        // the enemy is within 0.5 units, measured in 3D including End's fixed height of 2.
        if (Dbzudang)
        {
            if (!isBusy)
            {
                this.gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", RunSpeed);
                this.transform.position = Vector3.MoveTowards(this.transform.position, End, RunSpeed * Time.fixedDeltaTime);
            }

            if (Vector3.Distance(this.transform.position, End) < 0.5f)
            {
                Dbzudang = false;
            }
        }
        else
        {
            if (Category == 1 || Category == 3)
            {
                // Categories 1 and 3 stop within 2 units, face the player and start an attack only
                // if the cone check passes; the return keeps them from also stepping forward
                // below.
                if (Vector3.Distance(this.transform.position, end.transform.position) < 2)
                {
                    this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    this.gameObject.transform.LookAt(end.gameObject.transform);

                    if (SectorDetect.UmbrellaAttact(this.transform, end.transform, 60, 3))
                    {
                        SubtractPlayerHp = false;

                        isBusy = true;
                        this.gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                        this.gameObject.GetComponent<Animator>().SetTrigger("Attack");

                        // AttType picks the Animator's attack variant: 1 for Category 1 and 2 for
                        // Category 3.
                        if (Category == 1)
                        {
                            this.gameObject.GetComponent<Animator>().SetInteger("AttType", 1);
                        }
                        else if (Category == 2)
                        {
                            this.gameObject.GetComponent<Animator>().SetInteger("AttType", 4);
                        }
                        else if (Category == 3)
                        {
                            this.gameObject.GetComponent<Animator>().SetInteger("AttType", 2);
                        }
                    }
                    else
                    {
                        this.gameObject.transform.LookAt(end.gameObject.transform);
                    }

                    return;
                }
            }
            else if (Category == 2)
            {
                // Category 2 stops within 6 units and passes 7 instead of 3 to the cone check; its
                // attack variant is AttType 4.
                if (Vector3.Distance(this.transform.position, end.transform.position) < 6)
                {
                    this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    this.gameObject.transform.LookAt(end.gameObject.transform);

                    if (SectorDetect.UmbrellaAttact(this.transform, end.transform, 60, 7))
                    {
                        SubtractPlayerHp = false;

                        isBusy = true;
                        this.gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                        this.gameObject.GetComponent<Animator>().SetTrigger("Attack");

                        if (Category == 1)
                        {
                            this.gameObject.GetComponent<Animator>().SetInteger("AttType", 1);
                        }
                        else if (Category == 2)
                        {
                            this.gameObject.GetComponent<Animator>().SetInteger("AttType", 4);
                        }
                        else if (Category == 3)
                        {
                            this.gameObject.GetComponent<Animator>().SetInteger("AttType", 2);
                        }
                    }
                    else
                    {
                        this.gameObject.transform.LookAt(end.gameObject.transform);
                    }

                    return;
                }
            }
            else if (Category == 4)
            {
                Debug.Log(Vector3.Distance(this.transform.position, end.transform.position));
                // Category 4 skips the cone check and attacks anywhere inside 6 units; outside
                // that range it drops Go and IsFollow at once instead of chasing.
                if (Vector3.Distance(this.transform.position, end.transform.position) < 6)
                {
                    this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    this.gameObject.transform.LookAt(end.gameObject.transform);

                    SubtractPlayerHp = false;

                    isBusy = true;
                    this.gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                    this.gameObject.GetComponent<Animator>().SetTrigger("Attack");
                }
                else
                {
                    Debug.Log("退出战斗");
                    Go = null;
                    IsFollow = false;
                    this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    this.gameObject.GetComponent<Animator>().SetBool("isAtt", false);
                }

                return;
            }

            // Reached when no branch returned: Categories 1 to 3 beyond their stop distance, and
            // any other Category value. Go is faced while end is run toward; the only call shown
            // passes Go, so they are the same object.
            this.gameObject.transform.LookAt(Go.gameObject.transform);

            // While isBusy is set, the enemy keeps facing the player but neither moves nor resets
            // the run animation.
            if (!isBusy)
            {
                this.gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", RunSpeed);
                this.transform.position = Vector3.MoveTowards(this.transform.position, end.transform.position, RunSpeed * Time.fixedDeltaTime);
            }
        }
    }

    /// <summary>
    /// 设置忙碌状态开始
    /// </summary>
    private void InBusy()
    {
        isBusy = true;
    }

    /// <summary>
    /// 设置攻击状态结束
    /// </summary>
    private void OutAtt()
    {

    }

    /// <summary>
    /// 设置忙碌状态结束
    /// </summary>
    private void OutBusy()
    {
        isBusy = false;
    }

    private void AttNumUp()
    {
        // Steps the combo counter through 0, 1, 2, 3, one per call; after 3 it jumps to a random
        // value from 0 to 2, because Next excludes its upper bound.
        if(AttNum == 3)
        {
            // The seed is Time.time truncated to whole seconds, so resets within the same second
            // draw the same value; at 42.7 s the seed is 42.
            random = new System.Random((int)Time.time);
            int i = random.Next(0,3);
            AttNum = i;
        }
        else
        {
            AttNum += 1;
        }

        this.gameObject.GetComponent<Animator>().SetInteger("AttNum", AttNum);
    }

    /// <summary>
    /// 发射箭矢
    /// </summary>
    private void IsArchery()
    {
        // The spawn point is 0.5 units from the enemy toward the player, raised by 1: an enemy at
        // (0, 0, 0) and a player at (4, 0, 3) give direction (0.8, 0, 0.6), so the arrow appears
        // at (0.4, 1, 0.3).
        Vector3 normall = (UiManager._Instance.player.gameObject.transform.position - this.transform.position);
        normall = normall.normalized * 0.5f;
        Vector3 sr = new Vector3(this.transform.position.x + normall.x, this.transform.position.y + normall.y + 1, this.transform.position.z + normall.z);
        GameObject vx = Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
        vx.transform.position = sr;

        if (Go != null)
        {
            vx.transform.LookAt(Go.gameObject.transform);
        }

        // Trajectory fields are set before Init, and iskai is set last. Pos is a snapshot of the
        // player's position at launch, and height is 0.5 when isplayerMount is 0 and 1.2
        // otherwise.
        vx.AddComponent<Trajectory>();
        vx.GetComponent<Trajectory>().harm = Attack;
        vx.GetComponent<Trajectory>().Pos = UiManager._Instance.player.transform.position;

        if (UiManager._Instance.isplayerMount == 0)
        {
            vx.GetComponent<Trajectory>().height = 0.5f;
        }
        else
        {
            vx.GetComponent<Trajectory>().height = 1.2f;
        }

        vx.GetComponent<Trajectory>().Type = 2;
        vx.GetComponent<Trajectory>().Ti = 10f;
        vx.GetComponent<Trajectory>().Init();
        vx.GetComponent<Trajectory>().iskai = true;
    }

    /// <summary>
    /// 发射弹弓
    /// </summary>
    private void IsBullet()
    {
        Vector3 normall = (UiManager._Instance.player.gameObject.transform.position - this.transform.position);
        normall = normall.normalized * 0.5f;
        // Same spawn rule as IsArchery but only 0.5 higher. The aim point is lifted 1 unit above
        // the player's position, speed is set to 5, and Ti is 0.1 against the arrow's 10.
        Vector3 sr = new Vector3(this.transform.position.x + normall.x, this.transform.position.y + normall.y + 0.5f, this.transform.position.z + normall.z);

        GameObject vx = Instantiate(Resources.Load("Obj/Npc/zidan001") as GameObject);
        vx.transform.position = sr;

        if (Go != null)
        {
            vx.transform.LookAt(Go.gameObject.transform);
        }

        vx.AddComponent<Trajectory>();
        vx.GetComponent<Trajectory>().harm = Attack;
        vx.GetComponent<Trajectory>().Pos = new Vector3(UiManager._Instance.player.transform.position.x, UiManager._Instance.player.transform.position.y + 1, UiManager._Instance.player.transform.position.z);

        if (UiManager._Instance.isplayerMount == 0)
        {
            vx.GetComponent<Trajectory>().height = 0.5f;
        }
        else
        {
            vx.GetComponent<Trajectory>().height = 1.2f;
        }

        vx.GetComponent<Trajectory>().speed = 5f;
        vx.GetComponent<Trajectory>().Type = 2;
        vx.GetComponent<Trajectory>().Ti = 0.1f;
        vx.GetComponent<Trajectory>().Init();
        vx.GetComponent<Trajectory>().iskai = true;
    }

    /// <summary>
    /// 怪物减血
    /// </summary>
    public void SubtractHp()
    {
        // Resolves one melee hit: it returns silently when there is no target, attacks are paused
        // or the player's Hp is below 1, and it only lands within 2 units of the player.
        if (!SubtractPlayerHp)
        {
            if (Go == null)
            {
                return;
            }

            if (!UiManager._Instance.isWhetherAttack)
            {
                return;
            }

            if (Go.GetComponent<PlayerMoveAi>().Hp < 1)
            {
                return;
            }

            if(Vector3.Distance(this.transform.position,Go.transform.position) < 2)
            {
                // A landed hit wakes a sleeping player and closes the reading panel before damage
                // is applied.
                if (UiManager._Instance.isSleepNow)
                {
                    UiManager._Instance.SleepPanelManager.SleepPanelctrl.Sleep();
                }

                if (UiManager._Instance.ReadPanel)
                {
                    UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
                }

                int Num;

                // Damage is Attack minus the player's Defense, with a floor of 1: Attack 8 against
                // Defense 5 deals 3, and Attack 4 against Defense 5 deals 1.
                if (Attack > UiManager._Instance.playerdata.AcctonArchive[0].Defense)
                {
                    Num = Attack - UiManager._Instance.playerdata.AcctonArchive[0].Defense;
                }
                else
                {
                    Num = 1;
                }

                // The saved record is reduced first and PlayerMoveAi.Hp is copied from it, which
                // keeps both equal; Hp is not clamped, so it can go below zero before Tools.Dieing
                // runs.
                UiManager._Instance.playerdata.AcctonArchive[0].Hp -= Num;
                Go.GetComponent<PlayerMoveAi>().Hp = UiManager._Instance.playerdata.AcctonArchive[0].Hp;

                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                Tools.SubtractHp(Go.transform.position, Num,1);
                Tools.Dieing();
            }
        }
        else
        {
            Debug.Log("攻击目标丢失");
        }
    }

    /// <summary>
    /// 血量不足行为
    /// </summary>
    public void HpInsufficient()
    {
        Debug.Log("SI");
        this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        this.gameObject.GetComponent<Animator>().SetBool("isDel", true);
        this.gameObject.GetComponent<Animator>().SetBool("isAtt", false);
        this.gameObject.GetComponent<Animator>().SetTrigger("Die");
        this.gameObject.GetComponent<Animator>().SetBool("isSuf", false);

        // A child named Jsy must exist: otherwise Find returns null and the .gameObject access
        // throws before the colliders are disabled.
        Destroy(this.gameObject.transform.Find("Jsy").gameObject);
        // Destroy is deferred to the end of the frame, so childCount and the indices stay stable
        // while direct children named ND are removed.
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            if (this.gameObject.transform.GetChild(i).name == "ND")
            {
                Destroy(this.gameObject.transform.GetChild(i).gameObject);
            }
        }

        // Disabling both collider kinds stops trigger callbacks and hit checks on the corpse;
        // either component may be absent.
        Collider Cap = this.gameObject.GetComponent<CapsuleCollider>();

        if (Cap != null)
        {
            Debug.Log("取消判定");
            Cap.enabled = false;
        }

        Collider Sph = this.gameObject.GetComponent<SphereCollider>();

        if (Sph != null)
        {
            Debug.Log("取消判定");
            Sph.enabled = false;
        }

        // DieDrop runs before Go is cleared and Over is set. Over starts the countdown in
        // FixedUpdate, and clearing isTrue keeps this method from running again.
        DieDrop();

        this.Go = null;

        isYd = false;

        isTrue = false;

        Over = true;

        // ResNum is copied from MapResN.Num in its Start. When it is positive, a MapResN component
        // must be present; its map counter drops once and ResNum is zeroed.
        if (ResNum > 0)
        {
            this.gameObject.GetComponent<MapResN>().ResN();
            ResNum = 0;
        }
    }

    /// <summary>
    /// 死亡掉落
    /// </summary>
    public void DieDrop()
    {
        if (DieExp > 0)
        {
            // Experience is granted only below MaxLV, while Tools.PlayerIncreaseExp is called
            // whether or not any was added.
            if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Exp += DieExp;
                Tools.HinExpPanel(Tools.StrHin(107) + "+" + DieExp);
            }
        }

        Tools.PlayerIncreaseExp();

        if (DieDropNpc > 0)
        {
            for (int i = 0; i < DataManager._Instance.dropnpc.Count; i++)
            {
                if (DataManager._Instance.dropnpc[i].Id == DieDropNpc)
                {
                    // Each matching dropnpc row rolls separately: Range(0, 10000) yields 0 to
                    // 9999, so Ratio 2500 succeeds on 2501 of 10000 rolls, and Ratio 9999 or more
                    // always succeeds.
                    int Ratio = UnityEngine.Random.Range(0, 10000);

                    if (DataManager._Instance.dropnpc[i].Ratio >= Ratio)
                    {
                        GameObject DropNpc = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[i].NpcId, this.gameObject.transform.position, 0, 0, 0, null, null, null, 0);
                        DropNpc.transform.position = this.gameObject.transform.position;
                        // The spawned NPC must carry a BoxCollider; it is disabled, and DropEnemy
                        // receives this enemy as go.
                        DropNpc.transform.GetComponent<BoxCollider>().enabled = false;
                        DropNpc.AddComponent<DropEnemy>();
                        DropNpc.GetComponent<DropEnemy>().go = this.gameObject;
                    }
                }
            }
        }

        if (DieDropId > 0)
        {
            Debug.Log("jinr");

            // Every drop row with a matching Id is rolled through Tools.DropOutTWO, and each
            // product returned is passed straight to Tools.PlayerGatherTWO with its PropId and
            // Amount.
            for (int i = 0; i < DataManager._Instance.drop.Count; i++)
            {
                if (DataManager._Instance.drop[i].Id == DieDropId)
                {
                    Product pd = Tools.DropOutTWO(i);
                    if (pd != null)
                    {
                        Debug.Log("掉了");
                        Tools.PlayerGatherTWO(pd.PropId, pd.Amount);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 物理操作
    /// </summary>
    public void AttRepel()
    {
        // Knockback of 0.2 units away from the player on the ground plane, with height kept: a
        // player at (0, 0, 0) pushes an enemy at (3, 0, 4) to (3.12, 0, 4.16). The direction is
        // normalised before Y is dropped, so a height difference shortens the push.
        Vector3 normall = (this.transform.position - UiManager._Instance.player.gameObject.transform.position);
        normall = normall.normalized * 0.2f;
        this.transform.position = new Vector3(this.transform.position.x + normall.x, this.transform.position.y, this.transform.position.z + normall.z);
    }

    public void BUff()
    {
        
    }
}
