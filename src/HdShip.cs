/*
 * Runs an enemy ship that attacks the player by sea. Start copies Hp and Attack from EnemyMoveAi,
 * switches that component off and caches six cannon mounts. A Role-tagged object named Player
 * touching the trigger becomes the target GO. While the global attack flag is set, FixedUpdate
 * then steers in two phases: it closes in until within 6 units, then sails broadside past the
 * target, firing two-gun volleys, and goes back to closing in beyond 8 units. At zero HP the ship
 * hands itself back to EnemyMoveAi and disables this component.
 */
using UnityEngine;

public class HdShip : MonoBehaviour
{
    /// <summary>
    /// Copied from EnemyMoveAi at Start and checked every physics step; 0 or less triggers the
    /// death handover.
    /// </summary>
    public int HP;
    /// <summary>
    /// Target; set by the trigger handlers when the player enters.
    /// </summary>
    public GameObject GO;
    private bool isAtt;
    private bool isDel;
    private Rigidbody rig;
    private int Att;

    private float SailSpeed;

    private GameObject PaoA;
    private GameObject PaoB;
    private GameObject PaoC;
    private GameObject PaoD;
    private GameObject PaoE;
    private GameObject PaoF;

    /// <summary>
    /// True when a volley may fire; cleared on firing and set again by ZPao 3 seconds after the
    /// volley's second shot.
    /// </summary>
    private bool isZd;

    /// <summary>
    /// False while closing in, true while broadside within range.
    /// </summary>
    private bool isJZ;
    private bool Chanc;

    // Start is called before the first frame update
    void Start()
    {
        // EnemyMoveAi stays off while this script steers and is re-enabled only on death.
        gameObject.GetComponent<EnemyMoveAi>().enabled = false;
        HP = gameObject.GetComponent<EnemyMoveAi>().Hp;
        Att = gameObject.GetComponent<EnemyMoveAi>().Attack;
        rig = gameObject.GetComponent<Rigidbody>();
        isDel = false;

        SailSpeed = 2;
        // Each mount must exist as a direct child with exactly these names, or Start fails here.
        PaoA = gameObject.transform.Find("PaoA").gameObject;
        PaoB = gameObject.transform.Find("PaoB").gameObject;
        PaoC = gameObject.transform.Find("PaoC").gameObject;
        PaoD = gameObject.transform.Find("PaoD").gameObject;
        PaoE = gameObject.transform.Find("PaoE").gameObject;
        PaoF = gameObject.transform.Find("PaoF").gameObject;
        isZd = true;

        isJZ = false;
    }

    private void FixedUpdate()
    {
        if (!isDel)
        {
            if (HP <= 0)
            {
                // isDel together with disabling this component makes the handover run only once.
                isDel = true;
                gameObject.GetComponent<SphereCollider>().enabled = false;
                gameObject.GetComponent<EnemyMoveAi>().enabled = true;
                gameObject.GetComponent<EnemyMoveAi>().pch = gameObject;

                gameObject.GetComponent<EnemyMoveAi>().Hp = 0;
                gameObject.GetComponent<EnemyMoveAi>().chuan = true;
                // EnemyMoveAi receives the ship itself as pch, with chuan set and ChEnd ten units
                // below the current position.
                gameObject.GetComponent<EnemyMoveAi>().ChEnd = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 10, gameObject.transform.position.z);

                gameObject.GetComponent<HdShip>().enabled = false;
                return;
            }
            if (isAtt)
            {

                if (UiManager._Instance.isWhetherAttack)
                {
                    // Steering and firing pause whenever the global attack flag is off.
                    MoveTo();
                }
            }
        }
    }


    private void KaiPaoC()
    {
        // Each shot spawns a PaoD001 at the mount, then detaches it so it no longer follows the
        // ship.
        GameObject p = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoC.gameObject.transform) as GameObject;
        p.transform.localPosition = Vector3.zero;
        p.transform.localRotation = Quaternion.Euler(0, 0, 0);
        p.transform.SetParent(null);
        // Aim point 5 units along the mount's forward direction; Pos keeps its x and z but pins y
        // to 2.
        Vector3 GOo = p.gameObject.transform.position + p.transform.forward * 5;
        p.AddComponent<Trajectory>();
        p.GetComponent<Trajectory>().harm = Att;
        p.GetComponent<Trajectory>().speed = 3;
        p.GetComponent<Trajectory>().Pos = new Vector3(GOo.x, 2, GOo.z);
        p.GetComponent<Trajectory>().height = 0.5f;
        p.GetComponent<Trajectory>().Type = 3;
        p.GetComponent<Trajectory>().Init();
        p.GetComponent<Trajectory>().iskai = true;

        // Second gun of the pair fires 0.1 seconds later.
        Invoke("KaiPaoD",0.1f);
    }
    private void KaiPaoD()
    {

        GameObject p = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoD.gameObject.transform) as GameObject;
        p.transform.localPosition = Vector3.zero;
        p.transform.localRotation = Quaternion.Euler(0, 0, 0);
        p.transform.SetParent(null);
        Vector3 GOo = p.gameObject.transform.position + p.transform.forward * 5;
        p.AddComponent<Trajectory>();
        p.GetComponent<Trajectory>().harm = Att;
        p.GetComponent<Trajectory>().speed = 3;
        p.GetComponent<Trajectory>().Pos = new Vector3(GOo.x, 2, GOo.z);
        p.GetComponent<Trajectory>().height = 0.5f;
        p.GetComponent<Trajectory>().Type = 3;
        p.GetComponent<Trajectory>().Init();
        p.GetComponent<Trajectory>().iskai = true;
        // Reload: isZd returns 3 seconds after the second shot, 3.1 seconds after the first.
        Invoke("ZPao", 3);
    }
    private void KaiPaoE()
    {
        GameObject p = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoE.gameObject.transform) as GameObject;
        p.transform.localPosition = Vector3.zero;
        p.transform.localRotation = Quaternion.Euler(0, 0, 0);
        p.transform.SetParent(null);
        Vector3 GOo = p.gameObject.transform.position + p.transform.forward * 5;
        p.AddComponent<Trajectory>();
        p.GetComponent<Trajectory>().harm = Att;
        p.GetComponent<Trajectory>().speed = 3;
        p.GetComponent<Trajectory>().Pos = new Vector3(GOo.x, 2, GOo.z);
        p.GetComponent<Trajectory>().height = 0.5f;
        p.GetComponent<Trajectory>().Type = 3;
        p.GetComponent<Trajectory>().Init();
        p.GetComponent<Trajectory>().iskai = true;

        Invoke("KaiPaoF", 0.1f);
    }
    private void KaiPaoF()
    {
        GameObject p = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoF.gameObject.transform) as GameObject;
        p.transform.localPosition = Vector3.zero;
        p.transform.localRotation = Quaternion.Euler(0, 0, 0);
        p.transform.SetParent(null);
        Vector3 GOo = p.gameObject.transform.position + p.transform.forward * 5;
        p.AddComponent<Trajectory>();
        p.GetComponent<Trajectory>().harm = Att;
        p.GetComponent<Trajectory>().speed = 3;
        p.GetComponent<Trajectory>().Pos = new Vector3(GOo.x, 2, GOo.z);
        p.GetComponent<Trajectory>().height = 0.5f;
        p.GetComponent<Trajectory>().Type = 3;
        p.GetComponent<Trajectory>().Init();
        p.GetComponent<Trajectory>().iskai = true;
        Invoke("ZPao", 3);
    }


    private void ZPao()
    {
        isZd = true;
    }

    private void KaiPao()
    {
        // Picks the side to fire from: if PaoA is nearer the target than PaoB, the C and D pair
        // fires, otherwise E and F.
        if(Vector3.Distance(PaoA.transform.position, GO.transform.position) < Vector3.Distance(PaoB.transform.position, GO.transform.position))
        {
            KaiPaoC();
        }
        else
        {
            KaiPaoE();
        }
    }
    private void MoveTo()
    {
        // Closing in: face the target at the ship's own height and move toward it through the
        // Rigidbody.
        if (!isJZ)
        {
            Vector3 p = new Vector3(GO.gameObject.transform.position.x, gameObject.transform.position.y, GO.gameObject.transform.position.z);
            gameObject.transform.LookAt(p);

            Vector3 directionn = p - gameObject.transform.position;
            directionn = directionn.normalized;
            // Step is SailSpeed times the fixed step, e.g. 2 × 0.02 = 0.04 units.
            rig.MovePosition(rig.position + directionn * SailSpeed * Time.fixedDeltaTime);

            // Entering 6 units switches to the broadside phase and fires at once if a volley is
            // ready.
            if (Vector3.Distance(transform.position, GO.transform.position) < 6f)
            {
                isJZ = true;
                gameObject.transform.LookAt(p);
                // Sets a fixed world yaw of 90 degrees, replacing the LookAt just above.
                gameObject.transform.rotation = Quaternion.Euler(0, 90, 0);
                if (!isZd)
                {
                    rig.MovePosition(rig.position + gameObject.transform.forward * SailSpeed * Time.fixedDeltaTime);

                }
                else
                {
                    isZd = false;
                    KaiPao();
                    rig.MovePosition(rig.position + gameObject.transform.forward * SailSpeed * Time.fixedDeltaTime);
                }
            }
        }


        else
        {
            // Broadside phase: p is the flat unit direction from ship to target.
            Vector3 p = new Vector3(GO.gameObject.transform.position.x, gameObject.transform.position.y, GO.gameObject.transform.position.z) - gameObject.transform.position;
            p = p.normalized;
            // The heading is recomputed only when |p.z| lies between 0.05 and 0.95; the upper
            // bound keeps |p.x| at least about 0.31 for the division below, and outside the band
            // the ship keeps its current heading.
            if (!(Mathf.Abs(p.z)<0.05f)&& !(Mathf.Abs(p.z) > 0.95f))
            {
                // (-p.z/p.x, 0, 1) has zero dot product with p, so the ship turns side-on to the
                // target; e.g. p = (0.6, 0, 0.8) gives (-1.333, 0, 1), normalized to (-0.8, 0,
                // 0.6).
                p = new Vector3(-p.z / p.x, 0, 1).normalized;
                gameObject.transform.rotation = Quaternion.LookRotation(p);
            }

            if (!isZd)
            {
                rig.MovePosition(rig.position + gameObject.transform.forward * SailSpeed * Time.fixedDeltaTime);
                // Leaving 8 units returns to closing in; the gap between 6 and 8 stops the phases
                // from flipping every step.
                if (Vector3.Distance(transform.position, GO.transform.position) > 8f)
                {
                    isJZ = false;
                }
            }
            else
            {
                isZd = false;
                KaiPao();
                rig.MovePosition(rig.position + gameObject.transform.forward * SailSpeed * Time.fixedDeltaTime);
                if (Vector3.Distance(transform.position, GO.transform.position) > 8f)
                {
                    isJZ = false;
                }
            }
        }

    }
    public void IsAttGo()
    {
        isAtt = true;
        // Freezing X and Z rotation keeps the hull upright while steering.
        rig.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
    }

    /// <summary>
    /// Only a living ship that is not yet attacking picks up a target, and only from the object
    /// named Player.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Role" && HP > 0)
        {
            if(other.gameObject.transform.name == "Player")
            {
                if (!isAtt)
                {
                    GO = other.gameObject;
                    IsAttGo();
                }
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        // Repeats the Enter check on every step the player stays inside the trigger.
        if (other.tag == "Role" && HP > 0)
        {
            if (other.gameObject.transform.name == "Player")
            {
                if (!isAtt)
                {
                    GO = other.gameObject;
                    IsAttGo();
                }
            }
        }
    }
}
