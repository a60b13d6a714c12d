/*
 * Controls the player character: joystick start and stop, scripted walks and turns, choosing a
 * nearby target, and the gather, attack, archery and fishing actions. FindEB sphere-casts down
 * around the player, stores the hit in go, and FindOpt turns its tag and category into an action
 * code in MainPanelctrl.Opt plus GoType. The action methods then read go, and most of them refuse
 * while isBusy or mounted. They check power, distance, talent and items, start an animation, and
 * set isBusy, which only OutBusy clears. State is shared through the UiManager._Instance and
 * DataManager._Instance singletons, and a 30-second repeating timer saves the player's position.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Expects a Rigidbody, a CapsuleCollider and children named "Laser" and "Body", plus "Car" when
/// mounted. Most methods fetch the Body Animator by name each time, so renaming a child breaks them
/// at run time.
/// </summary>
public class PlayerMoveAi : MonoBehaviour
{
    private InterludePlayer Interludeplayer;
    public Rigidbody rig;

    private CapsuleCollider controller;
    /// <summary>
    /// Init removes every listener from this joystick's OnValueChanged, so anything subscribed
    /// earlier must subscribe again after each Init.
    /// </summary>
    public Joystick end;

    /// <summary>
    /// Normal walking speed; SkillAtt and SkillRelease(false) copy it back into speed.
    /// </summary>
    public float Ospeed = 5f;
    /// <summary>
    /// Speed used while crouched; SkillRelease(true) copies it into speed.
    /// </summary>
    private float BuffSpeeed = 2f;
    /// <summary>
    /// Current move speed, passed to the Animator "Speed" parameter by Yd. Yd sets it to 6 when
    /// mounted, and it stays 6 until a skill method resets it.
    /// </summary>
    public float speed = 5f;
    private float Hspeed = 80f;
    public int Hp = 10;
    /// <summary>
    /// Power cost of one attack or shot. PlayerAttack and PlayerArchery require PlayerPower &gt;=
    /// this value and then subtract it.
    /// </summary>
    public int SubtractPower = 1;
    public bool isPlayerGatherL = true;
    //是否战斗
    public bool isAttack;
    //状态切换  
    public Switch switcher;
    //正在与NPC或摄物或砍树  
    public bool isBusy;
    //是否远胜  
    public bool isYuan;
    //GO是否已经获得玩家血量  
    public bool SubtractPlayerHp;
    /// <summary>
    /// Bit 21 set, so the cast hits only objects on layer 21. FindEB tests this mask first, so a
    /// layer-21 object wins over a layer-22 one under the player.
    /// </summary>
    LayerMask mask_e = 1 << 21;
    //npc
    LayerMask mask_b = 1 << 22;
    /// <summary>
    /// Current target found by FindEB, or null. Every action method reads it, so FindEB or FindEBt
    /// should run before an action.
    /// </summary>
    public GameObject go;
    /// <summary>
    /// Name id read from the target's component and passed to Tools.NameDialogue.
    /// </summary>
    public int goName;
    /// <summary>
    /// Set by FindOpt: 1 for enemies, 2 for prey, 3 for resources and fish spots, 0 for the other
    /// handled tags. FindTool reads it to pick which component supplies ToolId.
    /// </summary>
    public int GoType;
    /// <summary>
    /// Id read from the target's component. The Farm and ShopNpc branches do not write it, so it
    /// keeps the previous target's value there.
    /// </summary>
    public int GoId;
    public bool isRide;
    public bool isShe;
    /// <summary>
    /// Hit results filled by the sphere casts in FindEB; only the collider of the winning hit is
    /// kept, in go.
    /// </summary>
    RaycastHit hit_e;
    RaycastHit hit_b;
    RaycastHit hit;
    /// <summary>
    /// Fishing phase: true means the next Fish call casts the line, false means it reels in and
    /// judges the catch.
    /// </summary>
    private bool isFish = true;
    /// <summary>
    /// False while a cast is running; Update advances StrTime only in that state.
    /// </summary>
    public bool isFishNumber = true;
    /// <summary>
    /// Holds the bite second after a cast and returns to 100 after reeling in.
    /// </summary>
    public int DownCount = 100;

    /// <summary>
    /// Line renderer found under the child "Laser" in Start and disabled there; Archery disables it
    /// again when a shot is released.
    /// </summary>
    public LineRenderer Laser;
    /// <summary>
    /// Second of the bite, 2 to 10, drawn by FishNumber. A reel counts only while StrTime is
    /// between Number and Number + 2.
    /// </summary>
    public int Number;
    /// <summary>
    /// Seconds since the cast, summed in Update and reset to 0 by the reeling Fish call. FishNumber
    /// does not reset it.
    /// </summary>
    public float StrTime;

    float timeStorage = 10;
    /// <summary>
    /// When false, the next DingshiCd tick skips saving once and sets it back to true.
    /// </summary>
    public bool isStorageLocation = true;

    /// <summary>
    /// Damage multiplier, 1 normally and 3 while crouched through SkillRelease(true). It multiplies
    /// the archive Attack before that value is written into PlayerAction.Attack.
    /// </summary>
    public int BuffAttack = 1;

    //剧情寻路
    public bool isPlot;
    /// <summary>
    /// Walk speed in units per second for the scripted walk.
    /// </summary>
    public float speedplot;
    public Vector3 destination;
    /// <summary>
    /// While true, FixedUpdate turns the body until its rotation matches Rotdestination read as
    /// Euler angles.
    /// </summary>
    public bool RotisPlot;
    public float Rotspeedplot;
    /// <summary>
    /// Used twice: as the axis passed to transform.Rotate and as the target Euler angles for the
    /// stop test.
    /// </summary>
    public Vector3 Rotdestination;

    /// <summary>
    /// The same Rigidbody component as rig, fetched again in Start; FixedUpdate moves the body
    /// through it.
    /// </summary>
    Rigidbody mmRigidbody;
    /// <summary>
    /// The fishing-wire child under the current weapon rig, used as the template that FishWireOpen
    /// clones.
    /// </summary>
    GameObject FishingRodv;
    /// <summary>
    /// The cloned wire shown during a cast; FishWireOpen replaces it and FishWireOver hides it.
    /// </summary>
    GameObject Line;
    bool isLine;
    /// <summary>
    /// Set true when the target is an enemy out of attack range, and false when it is in range.
    /// </summary>
    bool isEnemyName;
    /// <summary>
    /// Start needs a child named "Laser" with a LineRenderer, or the GetComponent chain throws. It
    /// also schedules DingshiCd to run 30 seconds after start and then every 30 seconds.
    /// </summary>
    void Start()
    {
        //初始化
        rig = gameObject.GetComponent<Rigidbody>();

        Laser = transform.Find("Laser").GetComponent<LineRenderer>();
        Laser.transform.parent.SetParent(gameObject.transform);
        // Puts the laser half a unit above the player's pivot.
        Laser.transform.position = gameObject.transform.position + Vector3.up * 0.5f;
        Laser.enabled = false;
        mmRigidbody = this.gameObject.GetComponent<Rigidbody>();
        InvokeRepeating("DingshiCd", 30, 30);
        isLine = false;
    }
    /// <summary>
    /// Clears isBusy. This is the only place in this class that does so, because the work, attack,
    /// fish and map-shift paths set it and never clear it themselves.
    /// </summary>
    void OutBusy()
    {
        isBusy = false;
    }
    /// <summary>
    /// The clock of a cast: it runs from the first Fish to the second, which judges the catch.
    /// </summary>
    void Update()
    {
        if (!isFishNumber)
        {
            // Grows by each frame's duration. At 60 frames per second it gains about 0.0167 per
            // frame, so the 2-to-10 second window spans roughly 120 to 600 frames.
            StrTime += Time.deltaTime;
        }
    }
    /// <summary>
    /// Resets the state to NormalIdle, fetches the Rigidbody and collider again, and drops the
    /// joystick listeners. The skill methods call it right after changing speed.
    /// </summary>
    public void Init()
    {
        switcher = Switch.NormalIdle;
        rig = gameObject.GetComponent<Rigidbody>();
        controller = this.GetComponent<CapsuleCollider>();
        end.OnValueChanged.RemoveAllListeners();//清除所以监听
    }
    /// <summary>
    /// Starts movement. The UI isMove flag guards it, so repeated calls do nothing until Dj clears
    /// the flag.
    /// </summary>
    public void Yd()
    {
        if (!UiManager._Instance.MainPanelManager.MainPanelctrl.isMove)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = true;
            // Unfreezes position but keeps all rotation frozen, so the body can slide under
            // physics without tipping over.
            rig.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

            if (UiManager._Instance.isplayerMount == 0)
            {
                gameObject.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", speed);
            }
            else
            {
                // A mounted player always animates at 6, and that value stays in speed after this
                // call.
                speed = 6;
                gameObject.transform.Find("Car").GetComponent<Animator>().SetFloat("Speed", speed);
            }
        }
    }
    /// <summary>
    /// Stops movement. It acts only when isMove is true, so it pairs one-to-one with Yd.
    /// </summary>
    public void Dj()
    {
        if (UiManager._Instance.MainPanelManager.MainPanelctrl.isMove)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = false;

            // Freezes position as well as rotation so the idle body cannot drift or be pushed by
            // physics.
            rig.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

            if (UiManager._Instance.isplayerMount == 0)
            {
                gameObject.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0);
            }
            else
            {
                gameObject.transform.Find("Car").GetComponent<Animator>().SetFloat("Speed", 0);
            }
        }
    }
    /// <summary>
    /// Runs the scripted walk and scripted turn on the physics step. Both can be active at once
    /// because they use separate flags.
    /// </summary>
    void FixedUpdate()
    {
        if (isPlot)
        {
            // Turning first keeps the body facing the target on every step, even if something
            // pushed it sideways.
            gameObject.transform.LookAt(destination);//面向 Vector3
            Vector3 dir = destination - gameObject.transform.position;
            dir = dir.normalized;
            // Unfreezes position, which Dj may have frozen, so MovePosition can move the body
            // during the scripted walk.
            mmRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            // Each step covers speedplot × fixedDeltaTime. For example, with speedplot 3 and a
            // 0.02 s step, the body moves 0.06 units per physics tick.
            mmRigidbody.MovePosition(mmRigidbody.position + dir * speedplot * Time.fixedDeltaTime);
            gameObject.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", speedplot);
            // Stops within 0.1 units and sets the animation back to idle. The step length from the
            // line above decides how close the last step lands.
            if (Vector3.Distance(gameObject.transform.position, destination) < 0.1f)
            {
                gameObject.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0);
                isPlot = false;
            }
        }
        if (RotisPlot)
        {
            // Leaves only the Y rotation free so the scripted turn can act on the body.
            mmRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            // Adds Rotspeedplot degrees about the Rotdestination axis on every physics tick.
            transform.Rotate(Rotdestination, Rotspeedplot);
            // Unity's Quaternion == compares by dot product within a small tolerance, so the turn
            // ends only once a step lands close enough to the target orientation.
            if (gameObject.transform.rotation == Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z))
            {
                RotisPlot = false;
            }
        }
    }
    /// <summary>
    /// Starts the scripted turn; Rotdestination and Rotspeedplot must already hold their values.
    /// </summary>
    public void Rotplot()
    {
        RotisPlot = true;
    }
    /// <summary>
    /// Starts the scripted walk; destination and speedplot must already hold their values.
    /// </summary>
    public void plot()
    {
        isPlot = true;
    }

    /// <summary>
    /// Picks the target under the player with a sphere of radius 0.8 cast straight down. The sphere
    /// starts at height 30 over the player's x and z and travels 40 units, which covers heights
    /// from 30 down to about -10.
    /// </summary>
    public void FindEB()
    {
        Vector3 vectorEnemyforward = new Vector3(this.gameObject.transform.position.x, 30, gameObject.transform.position.z);
        // A layer-21 hit skips the layer-22 test entirely, so an object on layer 21 hides any
        // layer-22 object at the same spot.
        if (Physics.SphereCast(vectorEnemyforward, 0.8f, Vector3.down, out hit_e, 40, mask_e))
        {
            go = null;
            go = hit_e.collider.gameObject;
            FindOpt();
        }
        else
        if (Physics.SphereCast(vectorEnemyforward, 0.8f, Vector3.down, out hit_b, 40, mask_b))
        {
            go = null;
            go = hit_b.collider.gameObject;
            FindOpt();
        }
        else
        {
            // With nothing below the player, the target, action code and held tool all reset to 0
            // or null.
            go = null;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = 0;
        }
        // The hands hold what the target needs (Tool), else the weapon.
        Tools.PlayerHold();
    }
    /// <summary>
    /// Runs FindEB half a second later, letting positions settle before the cast.
    /// </summary>
    public void FindEBt()
    {
        Invoke("FindEB", 0.5f);
    }
    /// <summary>
    /// Converts the target's tag, and for some tags its component's Category or Form, into an
    /// action code in MainPanelctrl.Opt, sets GoType and isAttack, and shows the target's name. A
    /// tag not listed leaves every field unchanged.
    /// </summary>
    public void FindOpt()
    {

        if (go == null)
            return;
        if (go.tag == "Enemy")
        {
            // Enemies count only within the archive's MaxAttRange. An enemy outside it takes the
            // early return, which leaves Opt, isAttack and the name fields as they were for the
            // previous target.
            if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < UiManager._Instance.playerdata.AcctonArchive[0].MaxAttRange)
            {
                isAttack = true;
                isEnemyName = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 1;
                goName = go.transform.GetComponent<EnemyMoveAi>().Name;
                GoId = go.transform.GetComponent<EnemyMoveAi>().Id;
                Tools.NameDialogue(0, go, goName);
                GoType = 1;
            }
            else
            {
                isEnemyName = true;
                return;
            }
        }
        else
        if (go.tag == "Res")
        {
            isAttack = false;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 2;
            goName = go.transform.GetComponent<BotanyInteraction>().Name;
            GoId = go.transform.GetComponent<BotanyInteraction>().Id;
            GoType = 3;
            FindTool();
            Tools.NameDialogue(1, go, goName);
        }
        else if (go.tag == "Prey")
        {
            // Prey with Form 0 is treated as something to attack. Any other Form is treated as
            // gatherable, and FindTool selects its tool.
            if (go.GetComponent<PreyMoveAi>().Form == 0)
            {
                isAttack = true;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 1;
                goName = go.transform.GetComponent<PreyMoveAi>().Name;
                GoId = go.transform.GetComponent<PreyMoveAi>().Id;
                GoType = 2;
            }
            else
            {
                isAttack = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 2;
                goName = go.transform.GetComponent<PreyMoveAi>().Name;
                GoId = go.transform.GetComponent<PreyMoveAi>().Id;
                GoType = 2;
                FindTool();
            }
            Tools.NameDialogue(0, go, goName);
        }
        else
          if (go.tag == "Npc")
        {
            // Maps Npc Category to an action code: 1→3, 2→10, 3→14, 4→15, 5→16, 6→17, 7→21, 8→23
            // and 9→24. Any other category gives -1.
            if (go.GetComponent<NpcMoveAi>().Category == 1)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 3;
            else if (go.GetComponent<NpcMoveAi>().Category == 2)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 10;
            else if (go.GetComponent<NpcMoveAi>().Category == 3)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 14;
            else if (go.GetComponent<NpcMoveAi>().Category == 4)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 15;
            else if (go.GetComponent<NpcMoveAi>().Category == 5)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 16;
            else if (go.GetComponent<NpcMoveAi>().Category == 6)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 17;
            else if (go.GetComponent<NpcMoveAi>().Category == 7)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 21;
            else if (go.GetComponent<NpcMoveAi>().Category == 8)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 23;
            else if (go.GetComponent<NpcMoveAi>().Category == 9)
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 24;
            else
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = -1;
            isAttack = false;
            GoType = 0;
            goName = go.transform.GetComponent<NpcMoveAi>().Name;
            GoId = go.transform.GetComponent<NpcMoveAi>().Id;
            Tools.NameDialogue(0, go, goName);
        }
        else if (go.tag == "Box")
        {
            isAttack = false;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 4;
            GoType = 0;
            goName = go.transform.GetComponent<ObjectControlManager>().Name;
            GoId = go.transform.GetComponent<ObjectControlManager>().Id;
            Tools.BoxName(1, go, goName);
        }
        else if (go.tag == "Build")
        {
            isAttack = false;
            // Maps Build Category to an action code. Category 12 counts only when isResponse is
            // true; otherwise it falls through the later tests and ends at -1.
            if (go.GetComponent<BuildAi>().Category == 1)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 5;//修理
            }
            else if (go.GetComponent<BuildAi>().Category == 2)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 6;//升级
            }
            else if (go.GetComponent<BuildAi>().Category == 3)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 7;//太空电梯传送
            }
            else if (go.GetComponent<BuildAi>().Category == 4)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;//锻造
            }
            else if (go.GetComponent<BuildAi>().Category == 5)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 9;//转换
            }
            else if (go.GetComponent<BuildAi>().Category == 6)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 10;//炼丹
            }
            else if (go.GetComponent<BuildAi>().Category == 12 && go.GetComponent<BuildAi>().isResponse)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 12;//安装逻辑
            }
            else if (go.GetComponent<BuildAi>().Category == 13)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 13;//飞船升级指示
            }
            else if (go.GetComponent<BuildAi>().Category == 14)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 14;//传送门建造指示1
            }
            else if (go.GetComponent<BuildAi>().Category == 15)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 15;//传送门建造指示2
            }
            else if (go.GetComponent<BuildAi>().Category == 16)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 16;//传送门建造指示3
            }
            else if (go.GetComponent<BuildAi>().Category == 17)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 17;//传送门建造指示4
            }
            else if (go.GetComponent<BuildAi>().Category == 18)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 20;//太空电梯修理
            }
            else if (go.GetComponent<BuildAi>().Category == 19)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 22;//制作税款文件
            }
            else if (go.GetComponent<BuildAi>().Category == 20)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 25;//外星研究所能量核心
            }
            else
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = -1;//无建筑指示
            goName = go.transform.GetComponent<BuildAi>().Name;
            GoId = go.transform.GetComponent<BuildAi>().Id;
            Tools.NameDialogue(1, go, goName);
            GoType = 0;
        }
        else if (go.tag == "BuildD")
        {
            isAttack = false;
            // BuildD branch: only categories 1–6, 8 and 10 set an action code. Other categories,
            // such as 7, leave Opt at its previous value because the chain has no final else.
            if (go.GetComponent<ObjectControlManager>().Category == 1)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 5;
            }
            else if (go.GetComponent<ObjectControlManager>().Category == 2)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 6;
            }
            else if (go.GetComponent<ObjectControlManager>().Category == 3)
            {
                // For category 3, the object's Grod value is copied into the panel's Type before
                // the action code is set.
                UiManager._Instance.MainPanelManager.MainPanelctrl.Type = go.GetComponent<ObjectControlManager>().Grod;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 7;
            }
            else if (go.GetComponent<ObjectControlManager>().Category == 4)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;
            }
            else if (go.GetComponent<ObjectControlManager>().Category == 5)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 9;
            }
            else if (go.GetComponent<ObjectControlManager>().Category == 6)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 10;
            }
            //NPC农田
            else if (go.GetComponent<ObjectControlManager>().Category == 8)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 4;
            }
            //NPC赛马
            else if (go.GetComponent<ObjectControlManager>().Category == 10)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;
            }
            goName = go.transform.GetComponent<ObjectControlManager>().Name;
            GoId = go.transform.GetComponent<ObjectControlManager>().Id;
            Tools.NameDialogue(1, go, goName);
            GoType = 0;
        }
        else if (go.tag == "Farm")
        {
            // Farm plots use action code 8, and this branch does not update GoId.
            isAttack = false;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;
            goName = go.transform.GetComponent<ObjectControlManager>().Name;
            Tools.NameDialogue(1, go, goName);
            GoType = 0;
        }
        else if (go.tag == "Fish")
        {
            isAttack = false;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 11;
            goName = go.transform.GetComponent<BotanyInteraction>().Name;
            GoId = go.transform.GetComponent<BotanyInteraction>().Id;
            GoType = 3;
            FindTool();
            Tools.NameDialogue(1, go, goName);
        }
        else if (go.tag == "ShopNpc")
        {
            // Shop NPCs set only the action code, not the name, id or name label.
            isAttack = false;
            GoType = 0;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 18;
        }
        else if (go.tag == "Dw")
        {
            isAttack = false;
            GoType = 0;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 19;
            // Shows this object's Raise.speak text in a hint panel next to the object.
            Tools.HinSpeakPanel(go, go.transform.GetComponent<Raise>().speak);
        }
    }
    /// <summary>
    /// A remote variant of PlayerWork. It accepts a range of 4 instead of 2, does not face the
    /// target, does not set isBusy and plays no animation. When the matching toil has no cost time,
    /// it finishes the gather at once through BotanyOne.
    /// </summary>
    public void ShipWork()
    {

        if (isBusy)
            return;
        if (UiManager._Instance.isplayerMount == 1)
            return;
        if (go == null)
            return;
        if (go.tag.Equals("Res"))
        {
            // Resources are refused with hint 516 when TimesNumber is 0, the toil state is
            // ToilFalse or CountFrequency is 1, before power, range, talent or items are checked.
            if (go.GetComponent<BotanyInteraction>().TimesNumber == 0 || go.GetComponent<BotanyInteraction>().toilstate == Toilstate.ToilFalse || go.GetComponent<BotanyInteraction>().CountFrequency == 1)
            {
                Tools.HinPanel(Tools.StrHin(516));
                return;
            }

            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<BotanyInteraction>().CostEp)
            {
                if (Vector3.Distance(transform.position, go.transform.position) < 4)
                {
                    if (Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv))
                    {
                        if (Tools.PlayerPackMackNumber(go.GetComponent<BotanyInteraction>().PropId, go.GetComponent<BotanyInteraction>().PropQTY))
                        {
                            // Finds the toil row whose Id equals the target's ToilId. The first
                            // match ends the method, and if no row matches, nothing happens and no
                            // message is shown.
                            for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                            {
                                if ((DataManager._Instance.toil[i].Id) == go.GetComponent<BotanyInteraction>().ToilId)
                                {
                                    if (DataManager._Instance.toil[i].CostTime <= 0)
                                    {
                                        // Checks the target again because BotanyOne is called on
                                        // it straight away.
                                        if (go == null)
                                            return;
                                        if (go.tag == "Res")
                                        {
                                            go.GetComponent<BotanyInteraction>().BotanyOne();
                                        }
                                    }
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    switcher = Switch.Work_Pick;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            Tools.HinPanel(Tools.StrHin(511));
                        }
                    }
                    else
                    {
                        // Talent check failed: finds the study row whose Id equals the target's
                        // TalentLv, then the talent row named by that study's Type, and shows that
                        // talent's name plus hint 515. If either lookup fails, no hint is shown.
                        for (int i = 0; i < DataManager._Instance.study.Count; i++)
                        {
                            if ((DataManager._Instance.study[i].Id) == go.GetComponent<BotanyInteraction>().TalentLv)
                            {
                                for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                                {
                                    if ((DataManager._Instance.talent[j].Id) == (DataManager._Instance.study[i].Type))
                                    {
                                        Tools.HinPanel(Tools.StrHin(DataManager._Instance.talent[j].NameTX) + Tools.StrHin(515));
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(514));
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
            }
        }
        else
    if (go.tag.Equals("Prey"))
        {
            // The Prey branch has no CountFrequency test; only TimesNumber 0 or ToilFalse refuse
            // it.
            if (go.GetComponent<PreyMoveAi>().TimesNumber == 0 || go.GetComponent<PreyMoveAi>().toilstate == Toilstate.ToilFalse)
            {
                Tools.HinPanel(Tools.StrHin(516));
                return;
            }

            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<PreyMoveAi>().CostEp)
            {
                if (Vector3.Distance(transform.position, go.transform.position) < 4)
                {
                    if (Tools.PlayerTalentWork(go.GetComponent<PreyMoveAi>().TalentLv))
                    {
                        if (Tools.PlayerPackMackNumber(go.GetComponent<PreyMoveAi>().PropId, go.GetComponent<PreyMoveAi>().PropQTY))
                        {
                            for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                            {
                                if ((DataManager._Instance.toil[i].Id) == go.GetComponent<PreyMoveAi>().ToilId)
                                {
                                    if (DataManager._Instance.toil[i].CostTime <= 0)
                                    {
                                        if (go == null)
                                            return;
                                        if (go.tag == "Prey")
                                        {
                                            go.GetComponent<PreyMoveAi>().BotanyOne();
                                        }
                                    }
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    switcher = Switch.Work_Pick;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            Debug.Log(Tools.PlayerTalentWork(go.GetComponent<PreyMoveAi>().TalentLv));
                            Tools.HinPanel(Tools.StrHin(511));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < DataManager._Instance.study.Count; i++)
                        {
                            if ((DataManager._Instance.study[i].Id) == go.GetComponent<PreyMoveAi>().TalentLv)
                            {
                                for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                                {
                                    if ((DataManager._Instance.talent[j].Id) == (DataManager._Instance.study[i].Type))
                                    {
                                        Tools.HinPanel(Tools.StrHin(DataManager._Instance.talent[j].NameTX) + Tools.StrHin(515));
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(514));
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
            }
        }
    }
    public void ShipAtt()
    {

    }
    /// <summary>
    /// Writes the target's ToolId into the archive's Tool for resources and fish spots (GoType 3)
    /// and for prey (GoType 2). Any other GoType leaves Tool unchanged.
    /// </summary>
    public void FindTool()
    {
        if (go == null)
            return;
        if (GoType == 3)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = go.GetComponent<BotanyInteraction>().ToolId;
        }
        else if (GoType == 2)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = go.GetComponent<PreyMoveAi>().ToolId;
        }
    }
    /// <summary>
    /// Gathers from a resource or prey within 2 units. It runs its checks in order: not busy and
    /// not mounted, target present, not exhausted, enough power, range, talent, items, then the
    /// toil row. Only the first failing check shows a hint.
    /// </summary>
    public void PlayerWork()
    {
        if (isBusy)
            return;
        if (UiManager._Instance.isplayerMount == 1)
            return;
        if (go == null)
            return;
        if (go.tag.Equals("Res"))
        {
            if (go.GetComponent<BotanyInteraction>().TimesNumber == 0 || go.GetComponent<BotanyInteraction>().toilstate == Toilstate.ToilFalse || go.GetComponent<BotanyInteraction>().CountFrequency == 1)
            {
                Tools.HinPanel(Tools.StrHin(516));
                return;
            }
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<BotanyInteraction>().CostEp)
            {
                // The range here is 2, while ShipWork allows 4.
                if (Vector3.Distance(transform.position, go.transform.position) < 2f)
                {
                    // Faces the target, even if a later check then refuses the work.
                    transform.LookAt(go.transform);//面向 Vector3
                    if (Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv))
                    {
                        if (Tools.PlayerPackMackNumber(go.GetComponent<BotanyInteraction>().PropId, go.GetComponent<BotanyInteraction>().PropQTY))
                        {
                            for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                            {
                                if ((DataManager._Instance.toil[i].Id) == go.GetComponent<BotanyInteraction>().ToilId)
                                {
                                    // Marks the player busy; from here every action is blocked
                                    // until OutBusy runs.
                                    isBusy = true;
                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetFloat("Speed", 0);
                                    // A toil with no cost time plays its Action as a one-shot
                                    // trigger. Otherwise the Action bool stays on, and the read
                                    // panel counts down with the toil row and target.
                                    if (DataManager._Instance.toil[i].CostTime <= 0)
                                    {
                                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger(DataManager._Instance.toil[i].Action);
                                    }
                                    else
                                    {
                                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool(DataManager._Instance.toil[i].Action, true);
                                        UiManager._Instance.InitReadPanel();
                                        UiManager._Instance.ReadPanelManager.ReadPanelctrl.ReadCountDown(DataManager._Instance.toil[i], go);
                                    }
                                    // PlayerPower is compared with CostEp above but not reduced
                                    // anywhere in this method.
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    switcher = Switch.Work_Pick;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            Debug.Log(Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv));
                            Tools.HinPanel(Tools.StrHin(511));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < DataManager._Instance.study.Count; i++)
                        {
                            if ((DataManager._Instance.study[i].Id) == go.GetComponent<BotanyInteraction>().TalentLv)
                            {
                                for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                                {
                                    if ((DataManager._Instance.talent[j].Id) == (DataManager._Instance.study[i].Type))
                                    {
                                        Tools.HinPanel(Tools.StrHin(DataManager._Instance.talent[j].NameTX) + Tools.StrHin(515));
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(514));
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
            }
        }
        else
    if (go.tag.Equals("Prey"))
        {
            // Prey follows the same steps as the Res branch, except that exhaustion ignores
            // CountFrequency.
            Debug.Log(go.name);
            if (go.GetComponent<PreyMoveAi>().TimesNumber == 0 || go.GetComponent<PreyMoveAi>().toilstate == Toilstate.ToilFalse)
            {
                Tools.HinPanel(Tools.StrHin(516));
                return;
            }
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<PreyMoveAi>().CostEp)
            {
                if (Vector3.Distance(transform.position, go.transform.position) < 2f)
                {
                    transform.LookAt(go.transform);//面向 Vector3
                    if (Tools.PlayerTalentWork(go.GetComponent<PreyMoveAi>().TalentLv))
                    {
                        if (Tools.PlayerPackMackNumber(go.GetComponent<PreyMoveAi>().PropId, go.GetComponent<PreyMoveAi>().PropQTY))
                        {
                            for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                            {
                                if ((DataManager._Instance.toil[i].Id) == go.GetComponent<PreyMoveAi>().ToilId)
                                {
                                    isBusy = true;
                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetFloat("Speed", 0);
                                    if (DataManager._Instance.toil[i].CostTime <= 0)
                                    {
                                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger(DataManager._Instance.toil[i].Action);
                                    }
                                    else
                                    {
                                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool(DataManager._Instance.toil[i].Action, true);
                                        UiManager._Instance.InitReadPanel();
                                        UiManager._Instance.ReadPanelManager.ReadPanelctrl.ReadCountDown(DataManager._Instance.toil[i], go);
                                    }
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    switcher = Switch.Work_Pick;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            Debug.Log(Tools.PlayerTalentWork(go.GetComponent<PreyMoveAi>().TalentLv));
                            Tools.HinPanel(Tools.StrHin(511));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < DataManager._Instance.study.Count; i++)
                        {
                            if ((DataManager._Instance.study[i].Id) == go.GetComponent<PreyMoveAi>().TalentLv)
                            {
                                for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                                {
                                    if ((DataManager._Instance.talent[j].Id) == (DataManager._Instance.study[i].Type))
                                    {
                                        Tools.HinPanel(Tools.StrHin(DataManager._Instance.talent[j].NameTX) + Tools.StrHin(515));
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(514));
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
            }
        }

    }
    /// <summary>
    /// Starts a melee or thrown attack. Weapon id 1 means bare hands and uses animator Type 9; any
    /// other id must appear in the player's owned AcctonWeapon list and in the weapon table.
    /// </summary>
    public void PlayerAttack()
    {
        if (isBusy)
            return;
        if (UiManager._Instance.isplayerMount == 1)
            return;
        // Not enough power shows hint 513 and nothing else happens.
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= SubtractPower)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon != 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                    {
                        for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                        {
                            if (DataManager._Instance.weapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                            {
                                // PlayerAttack refuses weapons of Type 2 and PlayerArchery refuses
                                // Type 1, so Type 3 weapons pass both. The hint is shown only
                                // while isYuan is false.
                                if (DataManager._Instance.weapon[j].Type == 2)
                                {
                                    if (!isYuan)
                                    {
                                        Tools.HinPanel(Tools.StrHin(507));
                                        isYuan = false;
                                    }
                                    break;
                                }
                                else
                                {

                                    // A nonzero PropId means each swing uses PropNum of that item.
                                    // When the pack lacks it, hint 511 is shown with the item's
                                    // name.
                                    if (DataManager._Instance.weapon[j].PropId != 0)
                                    {
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum))
                                        {
                                            if (go != null)
                                            {
                                                if (go.tag == "Enemy" || go.tag == "Prey")
                                                {
                                                    // The player turns only when the distance is
                                                    // strictly between MinRange and MaxRange, but the
                                                    // attack goes ahead either way. For example, with
                                                    // MinRange 1 and MaxRange 5, a target 6 units away
                                                    // is hit without turning.
                                                    if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange && Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) > DataManager._Instance.weapon[j].MinRange)
                                                        transform.LookAt(go.transform);//面向 Vector3

                                                    isBusy = true;
                                                    // Damage goes through PlayerAction: archive Attack ×
                                                    // BuffAttack. For example, Attack 10 while crouched
                                                    // (BuffAttack 3) gives 30.
                                                    gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                                    if (DataManager._Instance.weapon[j].Type == 1)
                                                    {
                                                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 1);
                                                    }
                                                    else if (DataManager._Instance.weapon[j].Type == 3)
                                                    {
                                                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 3);
                                                    }
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                                    // Power is deducted only after the attack animation
                                                    // has been triggered.
                                                    UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;

                                                    //消耗弹药
                                                    Invoke("CrounchPlayer", 1.5f);
                                                    Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                }
                                                else
                                                {
                                                    // A target that is neither Enemy nor Prey blocks
                                                    // ammo attacks with hint 512.
                                                    Tools.HinPanel(Tools.StrHin(512));
                                                }
                                            }
                                            else
                                            {
                                                // With no target, the swing still happens and still
                                                // uses power and ammo.
                                                isBusy = true;
                                                gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                                if (DataManager._Instance.weapon[j].Type == 1)
                                                {
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 1);
                                                }
                                                else if (DataManager._Instance.weapon[j].Type == 3)
                                                {
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 3);
                                                }
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                                Invoke("CrounchPlayer", 1.5f);
                                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                                Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            }
                                        }
                                        else
                                        {
                                            Tools.HinPanel(Tools.StrHin(511) + " : " + Tools.StrHin(Tools.PropName(DataManager._Instance.weapon[j].PropId)));
                                        }
                                    }
                                    else
                                    {
                                        // A weapon without ammo follows the same steps but
                                        // consumes no item.
                                        if (go != null)
                                        {
                                            if (go.tag == "Enemy" || go.tag == "Prey")
                                            {
                                                if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange && Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) > DataManager._Instance.weapon[j].MinRange)
                                                    transform.LookAt(go.transform);//面向 Vector3
                                                isBusy = true;
                                                gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                                if (DataManager._Instance.weapon[j].Type == 1)
                                                {
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 1);
                                                }
                                                else if (DataManager._Instance.weapon[j].Type == 3)
                                                {
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 3);
                                                }
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                                Invoke("CrounchPlayer", 1.5f);
                                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            }
                                            else
                                            {
                                                Debug.Log("目标无敌");
                                            }
                                        }
                                        else
                                        {
                                            isBusy = true;
                                            Debug.Log("无目标攻击");
                                            gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                            if (DataManager._Instance.weapon[j].Type == 1)
                                            {
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 1);
                                            }
                                            else if (DataManager._Instance.weapon[j].Type == 3)
                                            {
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 3);
                                            }
                                            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }
                                    }
                                }
                                // Both breaks stop at the first matching row, so duplicate ids in
                                // the owned list or the weapon table are never reached.
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                {
                    // Bare-hand attacks face the target only within 2 units. A target other than
                    // Enemy or Prey does nothing and shows no hint.
                    if (go != null)
                    {
                        if (go.tag == "Enemy" || go.tag == "Prey")
                        {
                            if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < 2f)
                                transform.LookAt(go.transform);//面向 Vector3
                            isBusy = true;
                            gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 9);
                            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                            Invoke("CrounchPlayer", 1.5f);
                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                        }
                    }
                    else
                    {
                        isBusy = true;
                        Debug.Log("徒手攻击");
                        gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 9);
                        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                        Invoke("CrounchPlayer", 1.5f);
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                    }
                }
            }
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(513));
        }
    }
    /// <summary>
    /// Turns off the Crouch animation bool; a mounted player is skipped.
    /// </summary>
    public void CrounchPlayer()
    {
        if (UiManager._Instance.isplayerMount == 1)
            return;
        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("Crouch", false);
    }
    /// <summary>
    /// Runs from the 30-second repeat set in Start. A tick where isStorageLocation is false skips
    /// the save once and turns the flag back on.
    /// </summary>
    void DingshiCd()
    {
        if (!isStorageLocation)
        {
            isStorageLocation = true;
        }
        else
        {
            StorageLocation();
        }
    }
    /// <summary>
    /// Saves the player's position into the current account's first archive entry, then writes the
    /// account through Tools.UpdateAccount. A player with Hp 0 or less is not saved.
    /// </summary>
    public void StorageLocation()
    {
        // Forces a full managed garbage collection before each save.
        GC.Collect();
        if (UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
        {
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                // Only the account whose Id matches AcctonDataId is updated. If none matches, the
                // account is still written but without a new position.
                if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
                {
                    // Stores localPosition, which equals the world position only while the player
                    // has no parent transform.
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlaceX = gameObject.transform.localPosition.x;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlaceY = gameObject.transform.localPosition.y;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlaceZ = gameObject.transform.localPosition.z;
                    break;
                }
            }
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
    }

    /// <summary>
    /// Releases a drawn shot: the long-press amount becomes PlayerAction.Range, then resets to 0 so
    /// the next draw starts from zero. A mounted player is skipped.
    /// </summary>
    public void Archery()
    {
        if (UiManager._Instance.isplayerMount == 1)
            return;

        Laser.enabled = false;
        gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Range = UiManager._Instance.MainPanelManager.MainPanelctrl.longPress;
        gameObject.transform.Find("Body").transform.GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("She", false);
        UiManager._Instance.MainPanelManager.MainPanelctrl.longPress = 0;

    }
    /// <summary>
    /// Starts drawing a bow-type shot and turns on the animator "She" bool, which Archery turns off
    /// again. Bare hands (weapon id 1) and low power do nothing and show no hint.
    /// </summary>
    public void PlayerArchery()
    {
        if (isBusy)
            return;
        if (UiManager._Instance.isplayerMount == 1)
            return;
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= SubtractPower)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon != 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                    {
                        for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                        {
                            if (DataManager._Instance.weapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                            {
                                // Weapons of Type 1 cannot shoot and show hint 508.
                                if (DataManager._Instance.weapon[j].Type == 1)
                                {
                                    Tools.HinPanel(Tools.StrHin(508));
                                    break;
                                }
                                else
                                {

                                    if (DataManager._Instance.weapon[j].PropId != 0)
                                    {
                                        if (Tools.PlayerPackMackNumber(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum))
                                        {
                                            if (go != null)
                                            {
                                                if (go.tag == "Enemy" || go.tag == "Prey")
                                                {
                                                    // Turns toward the target only within the weapon's
                                                    // MaxRange; unlike PlayerAttack, MinRange is not
                                                    // checked.
                                                    if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange)
                                                        transform.LookAt(go.transform);//面向 Vector3
                                                    isBusy = true;
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 2);
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                                    gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("She", true);
                                                    UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;

                                                    //消耗弹药
                                                    Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                                }
                                                else
                                                {
                                                    Tools.HinPanel(Tools.StrHin(512));
                                                }
                                            }
                                            else
                                            {
                                                isBusy = true;
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 2);
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("She", true);
                                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;

                                                //消耗弹药
                                                Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            }
                                        }
                                        else
                                        {
                                            Tools.HinPanel(Tools.StrHin(509) + " : " + Tools.StrHin(Tools.PropName(DataManager._Instance.weapon[j].PropId)));
                                        }
                                    }
                                    else
                                    {
                                        if (go != null)
                                        {
                                            if (go.tag == "Enemy" || go.tag == "Prey")
                                            {
                                                if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange)
                                                    transform.LookAt(go.transform);//面向 Vector3
                                                isBusy = true;
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 2);
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("She", true);
                                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            }
                                            else
                                            {
                                                Debug.Log("目标无敌");
                                            }
                                        }
                                        else
                                        {
                                            isBusy = true;
                                            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetInteger("Type", 2);
                                            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger("Attack");
                                            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("She", true);
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else
            {

            }
        }
    }
    /// <summary>
    /// Starts fishing at the targeted spot, which must have a BotanyInteraction. Unlike PlayerWork,
    /// this method itself deducts CostEp from power and uses up the required items.
    /// </summary>
    public void PlayerFish()
    {
        if (isBusy)
            return;
        if (UiManager._Instance.isplayerMount == 1)
            return;
        if (go == null)
            return;
        if (go.GetComponent<BotanyInteraction>().TimesNumber == 0 || go.GetComponent<BotanyInteraction>().toilstate == Toilstate.ToilFalse || go.GetComponent<BotanyInteraction>().CountFrequency == 1)
        {
            Tools.HinPanel(Tools.StrHin(516));
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<BotanyInteraction>().CostEp)
        {
            if (Vector3.Distance(transform.position, go.transform.position) < 2f)
            {
                // Looks at the spot at the player's own height, so the body turns only around its
                // vertical axis.
                transform.LookAt(new Vector3(go.transform.position.x, transform.position.y, go.transform.position.z));//面向 Vector3
                if (Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv))
                {
                    if (Tools.PlayerPackMackNumber(go.GetComponent<BotanyInteraction>().PropId, go.GetComponent<BotanyInteraction>().PropQTY))
                    {
                        for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                        {
                            if ((DataManager._Instance.toil[i].Id) == go.GetComponent<BotanyInteraction>().ToilId)
                            {
                                isBusy = true;
                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetFloat("Speed", 0);
                                gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetTrigger(DataManager._Instance.toil[i].Action);
                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= go.GetComponent<BotanyInteraction>().CostEp;
                                Tools.PlayerCosProp(go.GetComponent<BotanyInteraction>().PropId, go.GetComponent<BotanyInteraction>().PropQTY);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                // Stops at the first toil row whose Id matches. If none matches,
                                // nothing is spent and isBusy stays false.
                                break;
                            }
                        }
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(511) + " " + Tools.StrHin(Tools.PropName(go.GetComponent<BotanyInteraction>().PropId)));
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(515));
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(514));
            }
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(513));
        }
    }
    /// <summary>
    /// Shows the fishing line as a clone of the rig's FishWire child, placed at the wire and
    /// stretched to the target. The path depends on UiManager's WeaponRig, so the current weapon
    /// rig must contain WeaponR/FishWire.
    /// </summary>
    void FishWireOpen()
    {
        FishingRodv = gameObject.transform.Find("Body/" + UiManager._Instance.WeaponRig + "/WeaponR/FishWire").gameObject;
        // A new copy is made for each cast. The previous copy is detached and removed first, so
        // it is not cloned along with the wire.
        if (Line != null)
        {
            Line.transform.SetParent(null);
            Destroy(Line);
        }
        Line = Instantiate(FishingRodv);
        Line.transform.SetParent(gameObject.transform.Find("Body/" + UiManager._Instance.WeaponRig + "/WeaponR/FishWire").gameObject.transform);
        Line.transform.position = gameObject.transform.Find("Body/" + UiManager._Instance.WeaponRig + "/WeaponR/FishWire").gameObject.transform.position;
        // Sets the line material's "Size" property to 1 on each cast.
        Line.transform.GetComponent<LineRenderer>().material.SetFloat("Size", 1);
        Line.gameObject.SetActive(true);
        Line.GetComponent<LineRenderer>().SetPosition(0, Line.gameObject.transform.position);
        // The far end uses the target's localPosition, which is its world position only while the
        // target has no parent.
        Line.GetComponent<LineRenderer>().SetPosition(1, go.transform.localPosition);
        isLine = true;
    }
    /// <summary>
    /// Hides the cloned line and collapses both ends to the origin. It does nothing if no line was
    /// ever made.
    /// </summary>
    void FishWireOver()
    {
        if (Line == null)
            return;
        Line.gameObject.SetActive(false);
        isLine = false;
        Line.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        Line.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
    }
    /// <summary>
    /// Uses two calls for each catch. The first draws the bite second and starts the timer, and the
    /// second checks the elapsed time and resets everything for the next cast.
    /// </summary>
    public void Fish()
    {
        //判断是否在钓鱼状态
        if (isFish)
        {
            FishNumber();
            isFish = false;
            Debug.Log("钓鱼中...");
            isFishNumber = false;
            FishWireOpen();
            // Switches to NormalLockout while the line is out; the reeling call sets the state
            // back to NormalIdle.
            switcher = Switch.NormalLockout;
        }
        else
        {
            Debug.Log("起杆");
            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool(("fishok"), false);
            // The catch counts only inside a two-second window that includes both ends. For
            // example, with Number 5, reeling at 5.0 to 7.0 s lands the fish, while 4.9 s or 7.1 s
            // gives nothing.
            if (StrTime >= Number && StrTime <= Number + 2)
            {
                Tools.PlayerFishing(go.GetComponent<BotanyInteraction>().Id);
            }
            isFish = true;
            isFishNumber = true;
            Number = 0;
            StrTime = 0;
            DownCount = 100;
            // The line stays visible for one more second after reeling.
            Invoke("FishWireOver", 1f);
            switcher = Switch.NormalIdle;
        }
    }

    public void FishNumber()
    {
        // The integer Random.Range excludes its upper bound, so the bite second is 2 through 10.
        Number = UnityEngine.Random.Range(2, 11);
        DownCount = Number;
        isFishNumber = false;
    }

    /// <summary>
    /// Changes map. It locks actions and clears the action code, saves the position immediately,
    /// and sets isStorageLocation false so the next timer tick does not save again. The map to load
    /// is chosen by this GameObject's name.
    /// </summary>
    public void Into()
    {
        isBusy = true;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
        isStorageLocation = false;
        StorageLocation();
        Tools.MapShift(name);
    }

    /// <summary>
    /// Leaves crouch for combat: normal speed, multiplier 1, state Fight_Attack. It calls Init
    /// first, so the state and the joystick listeners are reset before Fight_Attack is set.
    /// </summary>
    public void SkillAtt()
    {
        gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("Crouch", false);
        speed = Ospeed;
        Init();
        BuffAttack = 1;
        switcher = Switch.Fight_Attack;
    }

    /// <summary>
    /// true enters crouch, with slow speed, triple damage and state Crouch. false restores normal
    /// speed, multiplier 1 and NormalIdle. Both paths call Init, which clears the joystick
    /// listeners.
    /// </summary>
    public void SkillRelease(bool type)
    {
        if (type)
        {
            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("Crouch", true);
            speed = BuffSpeeed;
            Init();
            BuffAttack = 3;
            switcher = Switch.Crouch;
        }
        else
        {
            gameObject.transform.Find("Body").transform.GetComponent<Animator>().SetBool("Crouch", false);
            speed = Ospeed;
            Init();
            BuffAttack = 1;
            switcher = Switch.NormalIdle;
        }
    }
    public void Buff()
    {
    }
}
