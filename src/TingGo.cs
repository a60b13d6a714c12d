/*
 * FixedUpdate runs a state machine on isMo that moves the object between three points: Fcp is the
 * position captured at start, Tcp is a fixed hover point and Lcp is the ground point below it.
 * Init starts a visit: fly to Tcp, descend to Lcp, wait while calling ShopDeal.FeiNpc, rise, fly
 * back to Fcp, call Mk on the parent's Feiting, then deactivate. Bnit starts at Lcp instead: rise
 * to Tcp, fly to Fcp and call Gv on the parent's Feiting. Speed is shared by every step and reset
 * to 1 at each state change.
 */
using UnityEngine;

public class TingGo : MonoBehaviour
{
    /// <summary>
    /// FixedUpdate does nothing in state 0, so the object stays idle until Init or Bnit sets
    /// another state.
    /// </summary>
    private int isMo;//0闲置1飞往上空2降落3停留4升空5飞离6返回上空7飞回
    private Vector3 Fcp;
    private Vector3 Tcp;
    private Vector3 Lcp;
    private Animator Ani;
    private float Speed;
    private float DoTime;

    /// <summary>
    /// Pp is the number of FeiNpc calls left in state 3. With Pp = 6, there are six calls two
    /// seconds apart, and the seventh expiry, about 14 s after landing, starts the climb.
    /// </summary>
    private int Pp;
    /// <summary>
    /// Fcp is read before the object is teleported to Lcp, so the return flight ends where the
    /// object stood when Bnit was called. Pp and DoTime are left unset because this path never
    /// enters state 3.
    /// </summary>
    public void Bnit()
    {
        Fcp = gameObject.transform.position;
        Tcp = new Vector3(178f, 8f, 74f);
        Lcp = new Vector3(178f, 0, 74f);
        transform.position = Lcp;
        transform.rotation = Quaternion.Euler(0f, 270f, 0f);
        Ani = gameObject.transform.GetComponent<Animator>();
        Ani.SetFloat("Sleep", 0);
        Speed = 1;
        isMo = 6;
    }
    public void Init()
    {
        Pp = 6;
        DoTime = 2;
        isMo = 1;
        Fcp = gameObject.transform.position;
        Tcp = new Vector3(178f, 8f, 74f);
        Lcp = new Vector3(178f, 0, 74f);
        Ani = gameObject.transform.GetComponent<Animator>();
        Ani.SetFloat("Sleep", 1);
    }

    private void FixedUpdate()
    {
        if (isMo == 1)
        {
            ToSta();
        }
        else if (isMo == 2)
        {
            ToLuo();
        }
        else if (isMo == 3)
        {
            DoTime -= Time.fixedDeltaTime;
            if (DoTime < 0)
            {
                DoTime = 2;
                if (Pp <= 0)
                {
                    isMo = 4;
                }
                else
                {
                    Pp -= 1;
                    ShopDeal.FeiNpc();
                }
               
            }
        }
        else if (isMo == 4)
        {
            ToKong();
        }
        else if (isMo == 5)
        {
            ToLev();
        }
        else if(isMo == 6)
        {
            ToBKong();
        }
        else if (isMo == 7)
        {
            ToBLev();
        }

    }
    //返回天上
    private void ToBKong()
    {
        // With Speed at 1, the object climbs at 1.5 units per second and snaps onto Tcp once
        // within 0.2.
        transform.position = Vector3.MoveTowards(transform.position, Tcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Tcp, transform.position) < 0.2)
        {
            transform.position = Tcp;
            isMo = 7;
            Speed = 1;
            Ani.SetFloat("Sleep", 1);
        }
    }
    private void ToBLev()
    {
        // Speed depends on the distance from Tcp, not from Fcp, clamped to 1..6, so the object
        // accelerates as it leaves the hover point; at 4 units from Tcp it moves 6 units per
        // second. It arrives within 1 unit with no snap, and the parent must carry a Feiting
        // component.
        transform.LookAt(Fcp);
        transform.position = Vector3.MoveTowards(transform.position, Fcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Fcp, transform.position) < 1f)
        {
            isMo = 0;
            Speed = 1;
            gameObject.transform.parent.gameObject.GetComponent<Feiting>().Gv();//飞回来
        }
        else
        {
            Speed = Vector3.Distance(Tcp, transform.position);
            if (Speed < 1)
            {
                Speed = 1;
            }
            else if (Speed > 6)
            {
                Speed = 6;
            }
        }

    }
    private void ToLev()
    {
        // This mirrors ToBLev, but on arrival it calls Mk and then deactivates itself, so Speed is
        // reset before SetActive(false).
        transform.LookAt(Fcp);
        transform.position = Vector3.MoveTowards(transform.position, Fcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Fcp, transform.position) < 1f)
        {
            isMo = 0;
            gameObject.transform.parent.gameObject.GetComponent<Feiting>().Mk();
            Speed = 1;
            gameObject.SetActive(false);
        }
        else
        {
            Speed = Vector3.Distance(Tcp, transform.position);
            if (Speed < 1)
            {
                Speed = 1;
            }
            else if (Speed > 6)
            {
                Speed = 6;
            }
        }
    }
    //飞走
    private void ToSta()
    {
        // There is no lower clamp here, so the speed shrinks near Tcp; at 0.2 units away it moves
        // 0.3 units per second, just as the snap triggers.
        Speed = Vector3.Distance(Tcp, transform.position);
        if (Speed > 6)
        {
            Speed = 6;
        }
        transform.LookAt(Tcp);
        transform.position = Vector3.MoveTowards(transform.position, Tcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Tcp, transform.position) < 0.2)
        {
            transform.position = Tcp;
            transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            isMo = 2;
            Speed = 1;
            Ani.SetFloat("Sleep", 0);
        }
    }
    //降落
    private void ToLuo()
    {
        // At 1.5 units per second the 8-unit drop from Tcp to Lcp takes about 5.3 s.
        transform.position = Vector3.MoveTowards(transform.position, Lcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Lcp, transform.position) < 0.2)
        {
            transform.position = Lcp;
            isMo = 3;
            Speed = 1;
        }
    }
    //从这里回来
    private void ToKong()
    {
        transform.position = Vector3.MoveTowards(transform.position, Tcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Tcp, transform.position) < 0.2)
        {
            transform.position = Tcp;
            isMo = 5;
            Speed = 1;
            Ani.SetFloat("Sleep", 1);
        }
    }
}
