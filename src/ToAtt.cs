/*
 * Drives a flying attacker through a state machine stored in Type and advanced in FixedUpdate.
 * InitA starts it on an edge of a 65 by 65 square heading for the player (1), switches to a dive
 * (2) that tries one hit, then flies to an exit point (3) where it is destroyed. InitB starts it
 * higher, homing on a point in front of the main camera (4) before leaving the same way. An Init
 * method must run first, as it sets the rigidbody, target and speed every state uses.
 */
using UnityEngine;

public class ToAtt : MonoBehaviour
{
    private Vector3 o, p, Att;
    private Rigidbody rig;
    private int Type;
    private float speed;
    private GameObject AttP;
    private int Attack;
    /// <summary>
    /// Picks an entry o on the x = 0 or z = 0 edge and an exit p on the far edge at height 4; x =
    /// 20 gives o (0, 4, 20) and p (65, 4, 45).
    /// </summary>
    public void InitA()
    {
        if (Random.Range(0, 2) > 0)
        {
            int x = Random.Range(0, 65);
            o = new Vector3(0, 4, x);
            p = new Vector3(65, 4, 65 - x);
        }
        else
        {
            int z = Random.Range(0, 65);
            o = new Vector3(z, 4, 0);
            p = new Vector3(65 - z, 4, 65);
        }
        AttP = UiManager._Instance.player;
        rig = gameObject.GetComponent<Rigidbody>();
        gameObject.transform.position = o;
        // First target is the player at the attacker's own height.
        Att = new Vector3(AttP.transform.position.x, transform.position.y, AttP.transform.position.z);
        rig.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        speed = 10;
        Attack = 2;
        Type = 1;
    }
    /// <summary>
    /// Same edges at height 20 with entry offsets 0 to 14; Att is left for JG to set.
    /// </summary>
    public void InitB()
    {
        if (Random.Range(0, 2) > 0)
        {
            int x = Random.Range(0, 15);
            o = new Vector3(0, 20, x);
            p = new Vector3(65, 20, 65 - x);
        }
        else
        {
            int z = Random.Range(0, 15);
            o = new Vector3(z, 20, 0);
            p = new Vector3(65 - z, 20, 65);
        }
        AttP = UiManager._Instance.player;
        rig = gameObject.GetComponent<Rigidbody>();
        gameObject.transform.position = o;
        rig.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        speed = 5;
        Type = 4;
    }
    public void ShiInit()
    {

    }
    private void FixedUpdate()
    {
        if (Type == 1)
        {
            ToAttp();
        }
        else if (Type == 2)
        {
            GoAttp();
        }
        else if (Type == 3)
        {
            ToLe();
        }
        else if (Type == 4)
        {
            JG();
        }
    }
    void JG()
    {
        // Target moves with the camera each step; coming within 0.5 of it hands over to leaving.
        Att = Camera.main.transform.position + Camera.main.transform.forward * 10;
        transform.LookAt(Att);
        Vector3 dir = Att - transform.position;
        dir = dir.normalized;
        rig.MovePosition(rig.position + dir * speed * Time.fixedDeltaTime);
        if (Vector3.Distance(transform.position, Att) < 0.5f)
        {
            Type = 3;
        }
    }
    void ToAttp()
    {
        transform.LookAt(Att);
        Vector3 dir = Att - transform.position;
        dir = dir.normalized;
        rig.MovePosition(rig.position + dir * speed * Time.fixedDeltaTime);
        // Within 5.5 units it dives at speed 20 toward a fixed point 0.5 above where the player
        // was at that moment.
        if (Vector3.Distance(transform.position, Att) < 5.5f)
        {
            Type = 2;
            speed = 20;
            Att = AttP.transform.position+Vector3.up*0.5f;
        }
        else
        {
            Att = new Vector3(AttP.transform.position.x, transform.position.y, AttP.transform.position.z);
        }
    }
    void GoAttp()
    {
        // Faces only horizontally but moves along the full direction, including the drop in
        // height.
        transform.LookAt(new Vector3(Att.x, transform.position.y, Att.z));
        Vector3 dir = Att - transform.position;
        dir = dir.normalized;

        rig.MovePosition(rig.position + dir * speed * Time.fixedDeltaTime);
        if (Vector3.Distance(transform.position, Att) < 0.5f)
        {
            DoAtt();
            // DoAtt always leaves Type 3, so speed 15 applies to the exit flight.
            speed = 15;
        }
    }
    void GoLe()
    {
        transform.LookAt(Att);
        Vector3 dir = Att - transform.position;
        dir = dir.normalized;
        rig.MovePosition(rig.position + dir * speed * Time.fixedDeltaTime);
        if (Vector3.Distance(transform.position, Att) < 0.5f)
        {
            Type = 4;
        }
    }
    void ToLe()
    {
        transform.LookAt(p);
        Vector3 dir = p - transform.position;
        dir = dir.normalized;
        rig.MovePosition(rig.position + dir * speed * Time.fixedDeltaTime);
        if (Vector3.Distance(transform.position, p) < 0.5f)
        {
            Type = 0;
            Destroy(gameObject);
        }
    }
    void Le()
    {
        Type = 3;
        Att += transform.forward * 10;
    }
    void DoAtt()
    {
        if (!UiManager._Instance.isWhetherAttack)
        {
            Type = 3;
            return;
        }
        // A player more than 1 unit away when the dive ends is missed.
        if (Vector3.Distance(transform.position, AttP.transform.position) > 1)
        {
            Type = 3;
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
        {
            // Damage goes to both the scene player's Hp and the saved archive Hp, then
            // Tools.Dieing runs.
            AttP.GetComponent<PlayerMoveAi>().Hp -= Attack;
            UiManager._Instance.playerdata.AcctonArchive[0].Hp -= Attack;
            UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
            Tools.SubtractHp(AttP.transform.position, Attack, 1);
            Tools.Dieing();
        }
        Type = 3;
    }
}
