using UnityEngine;

/// <summary>
/// Projectile: after Init and iskai it flies from where it was spawned to Pos at speed units per
/// second along an arc that peaks height above the straight line. A target within 1 unit
/// (measured flat, from an enemy ship's hull) of the projectile takes harm and the projectile is
/// removed; one that lands without a hit stays Ti seconds. Type picks the targets: 1 a player's
/// arrow and 4 the player's ship cannon hit enemies and prey, 2 an enemy's arrow or bullet and 3 an
/// enemy ship's cannon hit the player.
/// </summary>
public class Trajectory : MonoBehaviour
{
    /// <summary>
    /// 伤害
    /// </summary>
    public int harm;

    /// <summary>
    /// 落点
    /// </summary>
    public Vector3 Pos;

    /// <summary>
    /// 弧线高度
    /// </summary>
    public float height;

    /// <summary>
    /// 飞行速度，callers that leave it get 10
    /// </summary>
    public float speed = 10f;

    /// <summary>
    /// 1 玩家箭 2 敌人箭或弹弓 3 敌船炮弹 4 玩家船炮弹
    /// </summary>
    public int Type;

    /// <summary>
    /// 落地后停留时间
    /// </summary>
    public float Ti;

    /// <summary>
    /// 是否开始飞行
    /// </summary>
    public bool iskai;

    Vector3 From;
    float FlyTime;
    float t;

    /// <summary>
    /// Takes the spawn position as the start and works out the flight time; harm, Pos, speed and
    /// height must be set first.
    /// </summary>
    public void Init()
    {
        From = this.transform.position;
        FlyTime = Vector3.Distance(From, Pos) / speed;
        t = 0;
    }

    private void FixedUpdate()
    {
        if (!iskai)
        {
            return;
        }

        t += Time.fixedDeltaTime;
        float p = FlyTime > 0 ? Mathf.Clamp01(t / FlyTime) : 1;

        // A parabola over the straight line: 0 at both ends and height at the middle.
        Vector3 next = Vector3.Lerp(From, Pos, p) + Vector3.up * (height * 4 * p * (1 - p));
        this.transform.LookAt(next);
        this.transform.position = next;

        if (Hit())
        {
            iskai = false;
            Destroy(this.gameObject);
            return;
        }

        if (p >= 1)
        {
            iskai = false;
            Destroy(this.gameObject, Ti);
        }
    }

    /// <summary>
    /// Deals harm to the first target in reach; true when something was hit.
    /// </summary>
    bool Hit()
    {
        if (harm <= 0)
        {
            return false;
        }

        if (Type == 2 || Type == 3)
        {
            return HitPlayer();
        }

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if (InReach(go) && HitEnemy(go))
            {
                return true;
            }
        }

        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Prey"))
        {
            if (InReach(go) && HitPrey(go))
            {
                return true;
            }
        }

        return false;
    }

    bool InReach(GameObject go)
    {
        // An enemy ship is measured from its hull (its BoxCollider), anything else from its position.
        Vector3 d = (go.GetComponent<HdShip>() != null ? go.GetComponent<BoxCollider>().ClosestPoint(this.transform.position) : go.transform.position) - this.transform.position;
        return new Vector3(d.x, 0, d.z).magnitude < 1f;
    }

    /// <summary>
    /// Same damage as an enemy's melee hit: harm minus the player's Defense, at least 1.
    /// </summary>
    bool HitPlayer()
    {
        GameObject player = UiManager._Instance.player;

        if (!InReach(player))
        {
            return false;
        }

        if (!UiManager._Instance.isWhetherAttack)
        {
            return false;
        }

        if (UiManager._Instance.playerdata.AcctonArchive[0].Hp < 1)
        {
            return false;
        }

        Tools.PlayerInjured(player, harm);
        return true;
    }

    /// <summary>
    /// Same damage as the player's melee hit: harm minus Def, capped at the remaining Hp. An enemy
    /// ship keeps its Hp on HdShip.
    /// </summary>
    bool HitEnemy(GameObject go)
    {
        HdShip ship = go.GetComponent<HdShip>();

        if (ship != null && ship.enabled)
        {
            if (ship.HP < 1)
            {
                return false;
            }

            ship.HP -= harm;
            Tools.SubtractHp(go.transform.position, harm, 0);
            return true;
        }

        EnemyMoveAi enemy = go.GetComponent<EnemyMoveAi>();

        if (enemy.Hp < 1)
        {
            return false;
        }

        int injured = 0;

        if (harm > enemy.Def)
        {
            injured = Mathf.Min(harm - enemy.Def, enemy.Hp);
            enemy.Hp -= injured;
        }

        Tools.SubtractHp(go.transform.position, injured, 0);
        return true;
    }

    /// <summary>
    /// A hit prey is provoked by the player as with a melee hit.
    /// </summary>
    bool HitPrey(GameObject go)
    {
        PreyMoveAi prey = go.GetComponent<PreyMoveAi>();

        if (prey.Hp < 1)
        {
            return false;
        }

        int injured = 0;

        if (harm > prey.Def)
        {
            injured = Mathf.Min(harm - prey.Def, prey.Hp);
            prey.Hp -= injured;
        }

        prey.Go = UiManager._Instance.player;

        if (prey.Category == 1)
        {
            prey.FindEnd();
        }
        else
        {
            prey.FindOBJ();
        }

        prey.isAtt = true;
        Tools.SubtractHp(go.transform.position, injured, 0);
        return true;
    }
}
