/*
 * Runs a one-shot three-phase flight for the object it is attached to, driven by the Jd phase
 * value in FixedUpdate. Init places the object at a random point in one of three spawn strips and
 * starts phase 1. Phase 1 flies to the fixed point Bp and then shows a speech bubble. Phase 2
 * drops to Cp, hides a nested Npc and calls ShopDeal.AdpGo. Phase 3 flies out to Dp and destroys
 * the object.
 */
using UnityEngine;

public class TuanMove : MonoBehaviour
{
    Vector3 Ap;
    Vector3 Bp;
    Vector3 Cp;
    Vector3 Dp;

    int Jd;

    float Speed;

    public void Init()
    {
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
        // The int overload excludes 4, so cnt is 1, 2 or 3 and the else branch covers case 3.
        int cnt = UnityEngine.Random.Range(1, 4);
        int jx;
        int jz;

        if (cnt==1)
        {
            // Strip 1 gives x 40..159 and z 40..49. Strip 2 has the same x range with z 140..149.
            // Strip 3 gives x 30..39 and z 40..149. All spawns are at height 10.
            jx = UnityEngine.Random.Range(40,160);
            jz = UnityEngine.Random.Range(40,50);

        }
        else if (cnt == 2)
        {
            jx = UnityEngine.Random.Range(40, 160);
            jz = UnityEngine.Random.Range(140, 150);
        }
        else
        {
            jx = UnityEngine.Random.Range(30, 40);
            jz = UnityEngine.Random.Range(40, 150);
        }
        Ap =new Vector3(jx,10,jz);
            
        Bp = new Vector3(172, 10, 92);
        // Cp is replaced at the end of phase 1, before phase 2 first uses it.
        Cp = new Vector3(174, 10, 92);
        Dp = new Vector3(200, 10, 92);


        this.gameObject.transform.position = Ap;
        Speed = 20;
        Jd = 1;


    }


    void FixedUpdate()
    {
        if (Jd==1)
        {
            MoveInto();
        }
        else if (Jd==2)
        {
            ToLuo();
        }
        else if (Jd==3)
        {
            ToLev();
        }
    }

    void MoveInto()
    {
        transform.LookAt(Bp);
        // The step uses Speed times 1.5. Speed is set after each step to the remaining distance,
        // with a floor of 1, so the flight slows as it nears Bp. At 30 units away the next step
        // moves at 45 units per second.
        transform.position = Vector3.MoveTowards(transform.position, Bp, Time.fixedDeltaTime * Speed*1.5f);

        // Within 3 units the landing starts. Cp becomes a point 11.5 units lower at x 172, and the
        // speed drops to 2, which is 3 units per second.
        if (Vector3.Distance(Bp,transform.position)<3)
        {
            Tools.HinSpeakPanel(this.gameObject, 45);
            Cp = new Vector3(172, -1.5f, 92);
            Jd = 2;
            Speed = 2;
        }
        else
        {
            Speed = Vector3.Distance(Bp, transform.position);
            if (Speed<1)
            {
                Speed = 1;
            }

        }

    }

    void ToLuo()
    {
        // This phase has no LookAt, so the object keeps its heading while it descends.
        transform.position = Vector3.MoveTowards(transform.position, Cp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Cp, transform.position) < 2)
        {
            // Reaching within 2 units of Cp hides the nested Npc child. The step then moves to
            // phase 3 and calls AdpGo once.
            transform.Find("Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Npc").gameObject.SetActive(false);
            Jd = 3;
            Speed = 3;
            ShopDeal.AdpGo();
        }

    }

    void ToLev()
    {
        transform.LookAt(Dp);
        transform.position = Vector3.MoveTowards(transform.position, Dp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Dp, transform.position) < 1)
        {
            // Jd 0 matches none of the FixedUpdate branches, and the object is destroyed in the
            // same step.
            Jd = 0;
            Speed = 1;
            Destroy(gameObject);
        }
        else
        {
            // Speed here comes from the distance to Cp, not to Dp, so the object speeds up as it
            // leaves the landing point. The floor is 3.
            Speed = Vector3.Distance(Cp, transform.position);
            if (Speed < 3)
            {
                Speed = 3;
            }
        }
    }


}
