using UnityEngine;

/// <summary>
/// Prey ("Prey" tag) spawned from a worldnpc row. Form 0 is hunted: when hit, Category 1 runs
/// away (FindEnd) and other categories turn on the attacker (FindOBJ), and once dead the body can
/// be gathered. Any other Form is gathered alive. Gathering works as for BotanyInteraction, from
/// the toil row read by Init.
/// </summary>
public class PreyMoveAi : MonoBehaviour
{
    /// <summary>
    /// 标识
    /// </summary>
    public int Id;

    /// <summary>
    /// 类型
    /// </summary>
    public int Type;

    /// <summary>
    /// 种类: 1 逃跑 2 敌对
    /// </summary>
    public int Category;

    /// <summary>
    /// 名称（文字Id）
    /// </summary>
    public int Name;

    /// <summary>
    /// 形态: 0 狩猎 其他 采集
    /// </summary>
    public int Form;

    /// <summary>
    /// 采集种类
    /// </summary>
    public bool PlantKind;

    /// <summary>
    /// 互动表Id
    /// </summary>
    public int ToilId;

    /// <summary>
    /// 生命值
    /// </summary>
    public int Hp = 10;

    /// <summary>
    /// 防御
    /// </summary>
    public int Def;

    /// <summary>
    /// 仇恨目标
    /// </summary>
    public GameObject Go;

    /// <summary>
    /// 是否被攻击（逃跑或反击中）
    /// </summary>
    public bool isAtt;

    /// <summary>
    /// 地图资源计数 (set by MapResN)
    /// </summary>
    public int ResNum;

    /// <summary>
    /// 剩余采集次数; 0 means exhausted, a negative value never runs out
    /// </summary>
    public int TimesNumber;

    /// <summary>
    /// 是否可以采集
    /// </summary>
    public Toilstate toilstate;

    /// <summary>
    /// 消耗体力
    /// </summary>
    public int CostEp;

    /// <summary>
    /// 需要的天赋（study表Id）
    /// </summary>
    public int TalentLv;

    /// <summary>
    /// 消耗道具
    /// </summary>
    public int PropId;

    /// <summary>
    /// 消耗道具数量
    /// </summary>
    public int PropQTY;

    /// <summary>
    /// 需要的工具
    /// </summary>
    public int ToolId;

    /// <summary>
    /// 逃跑终点
    /// </summary>
    Vector3 End;

    /// <summary>
    /// 是否逃跑
    /// </summary>
    bool isFlee;

    /// <summary>
    /// 是否处于忙碌状态
    /// </summary>
    bool isBusy;

    /// <summary>
    /// 是否已死亡
    /// </summary>
    bool isDie;

    float RunSpeed = 3f;

    int Attack = 1;

    /// <summary>
    /// Id and ToilId must be set first: the stats come from the attribute row with the same Id.
    /// Hunted prey can only be gathered once dead.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < DataManager._Instance.attribute.Count; i++)
        {
            if (DataManager._Instance.attribute[i].Id == Id)
            {
                Name = DataManager._Instance.attribute[i].Name;
                Hp = (int)DataManager._Instance.attribute[i].HP;
                Def = (int)DataManager._Instance.attribute[i].Defense;
                Attack = (int)DataManager._Instance.attribute[i].Attack;
                RunSpeed = DataManager._Instance.attribute[i].RunSpeed;
                break;
            }
        }
        Toil toil = Tools.PlayerToil(ToilId);
        TimesNumber = toil.Num;
        CostEp = toil.CostEp;
        TalentLv = toil.Study;
        PropId = toil.PropId;
        PropQTY = toil.PropQTY;
        ToolId = toil.ToolId;
        toilstate = Form == 0 ? Toilstate.ToilFalse : Toilstate.ToilTrue;
    }

    private void FixedUpdate()
    {
        if (Hp <= 0)
        {
            if (!isDie)
            {
                HpInsufficient();
            }
            return;
        }

        if (!isAtt || Go == null)
        {
            return;
        }

        // As for enemies, nothing moves while attacking is switched off.
        if (!UiManager._Instance.isWhetherAttack)
        {
            return;
        }

        if (isFlee)
        {
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", RunSpeed);
            this.transform.position = Vector3.MoveTowards(this.transform.position, End, RunSpeed * Time.fixedDeltaTime);

            if (Vector3.Distance(this.transform.position, End) < 0.5f)
            {
                isFlee = false;
                isAtt = false;
                Go = null;
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            }
            return;
        }

        // Turned on the attacker: gives up past 8 units, strikes within 1.5, else runs at it.
        float dis = Vector3.Distance(this.transform.position, Go.transform.position);

        if (dis > 8)
        {
            isAtt = false;
            Go = null;
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            return;
        }

        this.transform.LookAt(new Vector3(Go.transform.position.x, this.transform.position.y, Go.transform.position.z));

        if (dis < 1.5f)
        {
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);

            if (!isBusy)
            {
                // Damage comes later from the SubtractHp animation event.
                isBusy = true;
                this.gameObject.GetComponent<Animator>().SetTrigger("Attack");
            }
        }
        else if (!isBusy)
        {
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", RunSpeed);
            this.transform.position = Vector3.MoveTowards(this.transform.position, Go.transform.position, RunSpeed * Time.fixedDeltaTime);
        }
    }

    /// <summary>
    /// 逃离攻击者：跑向背离Go方向5个单位处
    /// </summary>
    public void FindEnd()
    {
        Vector3 Move = this.transform.position - Go.transform.position;
        Move = new Vector3(Move.x, 0, Move.z).normalized * 5f;
        End = new Vector3(this.transform.position.x + Move.x, this.transform.position.y, this.transform.position.z + Move.z);
        this.transform.LookAt(End);
        isFlee = true;
    }

    /// <summary>
    /// 反击攻击者
    /// </summary>
    public void FindOBJ()
    {
        isFlee = false;
    }

    /// <summary>
    /// 设置忙碌状态开始
    /// </summary>
    private void InBusy()
    {
        isBusy = true;
    }

    /// <summary>
    /// 设置忙碌状态结束
    /// </summary>
    private void OutBusy()
    {
        isBusy = false;
    }

    /// <summary>
    /// Animation event of the strike: the same damage as an enemy's, Attack minus the player's
    /// Defense with a floor of 1, when the target is still within 2 units.
    /// </summary>
    private void SubtractHp()
    {
        if (Go == null || !UiManager._Instance.isWhetherAttack)
        {
            return;
        }

        if (Go.GetComponent<PlayerMoveAi>().Hp < 1)
        {
            return;
        }

        if (Vector3.Distance(this.transform.position, Go.transform.position) < 2)
        {
            Tools.PlayerInjured(Go, Attack);
        }
    }

    /// <summary>
    /// Death: the body stays and turns gatherable (Form 1), and the map count goes down once.
    /// </summary>
    private void HpInsufficient()
    {
        isDie = true;
        isAtt = false;
        isFlee = false;
        Go = null;

        this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        this.gameObject.GetComponent<Animator>().SetBool("isDel", true);
        this.gameObject.GetComponent<Animator>().SetTrigger("Die");

        Form = 1;
        toilstate = Toilstate.ToilTrue;

        if (ResNum > 0)
        {
            this.gameObject.GetComponent<MapResN>().ResN();
            ResNum = 0;
        }
    }

    /// <summary>
    /// 采集一次, as BotanyInteraction.BotanyOne
    /// </summary>
    public void BotanyOne()
    {
        if (TimesNumber == 0 || toilstate == Toilstate.ToilFalse)
        {
            return;
        }

        Toil toil = Tools.PlayerToil(ToilId);

        BotanyInteraction.Reap(toil, CostEp, PropId, PropQTY);

        if (TimesNumber > 0)
        {
            TimesNumber -= 1;
        }

        if (TimesNumber == 0)
        {
            toilstate = Toilstate.ToilFalse;

            if (ResNum > 0)
            {
                this.gameObject.GetComponent<MapResN>().ResN();
                ResNum = 0;
            }

            if (toil.Del > 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
