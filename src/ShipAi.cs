/*
 * Fires paired cannon volleys from six child mount points when ShipAtt is called, charging 2 gold
 * per volley. ShipAtt picks a pair by its argument; the first shot of a pair schedules the second
 * 0.2 s later by Invoke, and the second schedules ZD 3 s later to re-arm. isZd is the single ready
 * flag shared by all pairs, so one volley blocks every other until ZD runs. Each shot spawns the
 * PaoD001 resource at its mount and hands it to a Trajectory component.
 */
using UnityEngine;

public class ShipAi : MonoBehaviour
{
    /// <summary>
    /// Found by child name in Start; a missing child makes Start throw.
    /// </summary>
    private GameObject PaoA, PaoB, PaoC, PaoD, PaoE, PaoF;
    /// <summary>
    /// True when a volley may be fired; starts true and is set back to true only by ZD.
    /// </summary>
    private bool isZd;
    void Start()
    {
        PaoA = gameObject.transform.Find("PaoA").gameObject;
        PaoB = gameObject.transform.Find("PaoB").gameObject;
        PaoC = gameObject.transform.Find("PaoC").gameObject;
        PaoD = gameObject.transform.Find("PaoD").gameObject;
        PaoE = gameObject.transform.Find("PaoE").gameObject;
        PaoF = gameObject.transform.Find("PaoF").gameObject;
        isZd = true;
    }
    /// <summary>
    /// 使可以炮弹 攻击
    /// </summary>
    private void ZD()
    {
        isZd = true;
    }
    /// <summary>
    /// 开炮 
    /// </summary>
    private void KaiPaoA()
    {
        // Spawning under the mount, then zeroing local position and rotation, copies the mount's
        // world pose; unparenting afterwards keeps the shell from following the ship.
        GameObject PaoCB = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoA.gameObject.transform) as GameObject;
        PaoCB.transform.localPosition = Vector3.zero;
        PaoCB.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        PaoCB.transform.SetParent(null);
        // Aim point is 5 units ahead of the muzzle with its height forced to 2; for a muzzle at
        // (3, 1.5, 7) facing +z, Pos becomes (3, 2, 12).
        Vector3 att = PaoCB.gameObject.transform.position + PaoCB.transform.forward * 5;
        PaoCB.AddComponent<Trajectory>();
        PaoCB.GetComponent<Trajectory>().Ti = 1;
        PaoCB.GetComponent<Trajectory>().harm = 15;
        PaoCB.GetComponent<Trajectory>().speed = 5f;
        PaoCB.GetComponent<Trajectory>().Pos = new Vector3(att.x, 2, att.z);
        PaoCB.GetComponent<Trajectory>().height = 0.5f;
        PaoCB.GetComponent<Trajectory>().Type = 4;
        // Fields are assigned before Init and iskai after it; keep that order when changing them.
        PaoCB.GetComponent<Trajectory>().Init();
        PaoCB.GetComponent<Trajectory>().iskai = true;
        // Second shot of the pair fires 0.2 s later.
        Invoke("KaiPaoB", 0.2f);
    }
    private void KaiPaoB()
    {
        // Same shot as KaiPaoA, from mount PaoB.
        GameObject PaoCB = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoB.gameObject.transform) as GameObject;
        PaoCB.transform.localPosition = Vector3.zero;
        PaoCB.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        PaoCB.transform.SetParent(null);
        Vector3 att = PaoCB.gameObject.transform.position + PaoCB.transform.forward * 5;
        PaoCB.AddComponent<Trajectory>();
        PaoCB.GetComponent<Trajectory>().Ti = 1;
        PaoCB.GetComponent<Trajectory>().harm = 15;
        PaoCB.GetComponent<Trajectory>().speed = 5f;
        PaoCB.GetComponent<Trajectory>().Pos = new Vector3(att.x, 2, att.z);
        PaoCB.GetComponent<Trajectory>().height = 0.5f;
        PaoCB.GetComponent<Trajectory>().Type = 4;
        PaoCB.GetComponent<Trajectory>().Init();
        PaoCB.GetComponent<Trajectory>().iskai = true;
        // Ends the A-B volley; firing re-arms 3 s after this shot, about 3.2 s after ShipAtt.
        Invoke("ZD", 3);
    }
    private void KaiPaoC()
    {
        // Same shot from mount PaoC; chained to KaiPaoD.
        GameObject PaoCB = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoC.gameObject.transform) as GameObject;
        PaoCB.transform.localPosition = Vector3.zero;
        PaoCB.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        PaoCB.transform.SetParent(null);
        Vector3 att = PaoCB.gameObject.transform.position + PaoCB.transform.forward * 5;
        PaoCB.AddComponent<Trajectory>();
        PaoCB.GetComponent<Trajectory>().Ti = 1;
        PaoCB.GetComponent<Trajectory>().harm = 15;
        PaoCB.GetComponent<Trajectory>().speed = 5f;
        PaoCB.GetComponent<Trajectory>().Pos = new Vector3(att.x, 2, att.z);
        PaoCB.GetComponent<Trajectory>().height = 0.5f;
        PaoCB.GetComponent<Trajectory>().Type = 4;
        PaoCB.GetComponent<Trajectory>().Init();
        PaoCB.GetComponent<Trajectory>().iskai = true;
        Invoke("KaiPaoD", 0.2f);
    }
    private void KaiPaoD()
    {
        GameObject PaoCB = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoD.gameObject.transform) as GameObject;
        PaoCB.transform.localPosition = Vector3.zero;
        PaoCB.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        PaoCB.transform.SetParent(null);
        Vector3 att = PaoCB.gameObject.transform.position + PaoCB.transform.forward * 5;
        PaoCB.AddComponent<Trajectory>();
        PaoCB.GetComponent<Trajectory>().Ti = 1;
        PaoCB.GetComponent<Trajectory>().harm = 15;
        PaoCB.GetComponent<Trajectory>().speed = 5f;
        PaoCB.GetComponent<Trajectory>().Pos = new Vector3(att.x, 2, att.z);
        PaoCB.GetComponent<Trajectory>().height = 0.5f;
        PaoCB.GetComponent<Trajectory>().Type = 4;
        PaoCB.GetComponent<Trajectory>().Init();
        PaoCB.GetComponent<Trajectory>().iskai = true;
        // Ends the C-D volley with the same 3 s re-arm.
        Invoke("ZD", 3);
    }
    private void KaiPaoE()
    {
        // Same shot from mount PaoE; chained to KaiPaoF.
        GameObject PaoCB = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoE.gameObject.transform) as GameObject;
        PaoCB.transform.localPosition = Vector3.zero;
        PaoCB.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        PaoCB.transform.SetParent(null);
        Vector3 att = PaoCB.gameObject.transform.position + PaoCB.transform.forward * 5;
        PaoCB.AddComponent<Trajectory>();
        PaoCB.GetComponent<Trajectory>().Ti = 1;
        PaoCB.GetComponent<Trajectory>().harm = 15;
        PaoCB.GetComponent<Trajectory>().speed = 5f;
        PaoCB.GetComponent<Trajectory>().Pos = new Vector3(att.x, 2, att.z);
        PaoCB.GetComponent<Trajectory>().height = 0.5f;
        PaoCB.GetComponent<Trajectory>().Type = 4;
        PaoCB.GetComponent<Trajectory>().Init();
        PaoCB.GetComponent<Trajectory>().iskai = true;
        Invoke("KaiPaoF", 0.2f);
    }
    private void KaiPaoF()
    {
        GameObject PaoCB = Instantiate(Resources.Load("Obj/Npc/PaoD001"), PaoF.gameObject.transform) as GameObject;
        PaoCB.transform.localPosition = Vector3.zero;
        PaoCB.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        PaoCB.transform.SetParent(null);
        Vector3 att = PaoCB.gameObject.transform.position + PaoCB.transform.forward * 5;
        PaoCB.AddComponent<Trajectory>();
        PaoCB.GetComponent<Trajectory>().Ti = 1;
        PaoCB.GetComponent<Trajectory>().harm = 15;
        PaoCB.GetComponent<Trajectory>().speed = 5f;
        PaoCB.GetComponent<Trajectory>().Pos = new Vector3(att.x, 2, att.z);
        PaoCB.GetComponent<Trajectory>().height = 0.5f;
        PaoCB.GetComponent<Trajectory>().Type = 4;
        PaoCB.GetComponent<Trajectory>().Init();
        PaoCB.GetComponent<Trajectory>().iskai = true;
        // Ends the E-F volley with the same 3 s re-arm.
        Invoke("ZD", 3);
    }
    /// <summary>
    /// Chao 1 fires A then B, 2 fires E then F, and any other value fires C then D.
    /// </summary>
    public void ShipAtt(int Chao)
    {
        // A call while reloading shows hint 761 and charges nothing.
        if (!isZd)
        {
            Tools.HinPanel(Tools.StrHin(761));
            return;
        }
        // Requires strictly more than 2 gold: with exactly 2 the shot is refused with hint 762.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Gold > 2)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - 2;
            UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(762));
            return;
        }
        // Cleared only after payment, so a refused shot never starts the cooldown.
        isZd = false;
        if (Chao == 1)
        {
            KaiPaoA();
        }
        else if (Chao == 2)
        {
            KaiPaoE();
        }
        else
        {
            KaiPaoC();
        }
    }
}
