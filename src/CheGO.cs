/*
 * Runs a vehicle trip along its own forward axis, using a state machine in isMo that FixedUpdate
 * steps, with an Animator integer named Type driving the door animations. Init sets the stop point
 * 33 units ahead of the start and the exit point 100 units ahead. The vehicle drives to the stop,
 * opens, makes four ShopDeal.TieNpc calls two seconds apart, closes, and drives on to the exit,
 * where the parent's Huocgo gets Mk and the object is deactivated. Bnit instead starts the vehicle
 * at the stop and drives it out, calling Gv on arrival.
 */
using UnityEngine;

public class CheGO : MonoBehaviour
{
    /// <summary>0静止  1启动 2开门  3关门   4 离开  </summary>
    int isMo = 0;
    Vector3 Fcp;
    Vector3 Tcp;
    Vector3 Lcp;
    /// <summary>
    /// Assigned only in Init, so OpenD and OffD need Init to have run.
    /// </summary>
    Animator Ani;

    float Speed;
    float DoTime;

    int Pp;
    /// <summary>
    /// Both points are taken before the teleport, so the vehicle jumps 33 units forward and then
    /// drives 67 more to the exit.
    /// </summary>
    public void Bnit() {
        Tcp =  this.gameObject.transform.position + this.gameObject.transform.forward * 33;
        Lcp = this.gameObject.transform.position + this.gameObject.transform.forward * 100;
        this.gameObject.transform.position = Tcp;
        this.Speed = 1;
        isMo = 4;
    }
    public void Init()
    {
        Ani = this.gameObject.transform.GetComponent<Animator>();
        Pp = 4;
        DoTime = 2.0f;
        isMo = 1;
        Fcp = this.gameObject.transform.position;
        Tcp = this.gameObject.transform.position + this.gameObject.transform.forward*33;
        Lcp = this.gameObject.transform.position + this.gameObject.transform.forward * 100;
    }
    void FixedUpdate()
    {
        if(isMo == 1)
        {
            ToSta();
        }
        else if (isMo == 2)
        {
            DoTime -= Time.fixedDeltaTime;
            if (DoTime < 0)
            {
                DoTime = 2.0f;
                if (Pp <= 0)
                {
                    // After the last call, the state parks at 0 and the closing animation is set;
                    // only GuanOK moves it on to leaving.
                    isMo = 0;
                    OffD();
                }
                else
                {
                    Pp--;

                    ShopDeal.TieNpc();
                }
            }
        }
        else if (isMo == 3)
        {
            ToLev();
        }
        else if (isMo == 4)
        {
            Toch();
        }
    }

    private void Toch()
    {
        transform.LookAt(Lcp);
        transform.position = Vector3.MoveTowards(transform.position,
        Lcp, Time.fixedDeltaTime * Speed*1.5f);
        if (Vector3.Distance(Lcp, transform.position) < 1.0f)
        {
            isMo = 0;
            this.gameObject.transform.parent.gameObject.GetComponent<Huocgo>().Gv();

        }
        // Speed is recomputed even on the arrival step, which has no further effect once isMo is
        // 0.
        Speed = Vector3.Distance(Tcp, transform.position);
        if (Speed < 1)
        {
            Speed = 1;
            return;
        }
        else if (Speed > 10)
        {
            Speed = 10;
        }
    }

    private void OpenD()
    {
        Ani.SetInteger("Type",1);
    }

    private void OffD()
    {
        Ani.SetInteger("Type", 2);
    }
    private void ToLev()
    {

        transform.LookAt(Lcp);
        transform.position = Vector3.MoveTowards(transform.position,
        Lcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Lcp, transform.position) < 1.0f)
        {
            isMo = 0;
            this.gameObject.transform.parent.gameObject.GetComponent<Huocgo>().Mk();
            this.gameObject.SetActive(false);
        }
        Speed = Vector3.Distance(Tcp, transform.position);
        if ( Speed < 1)
        {
            Speed = 1;
            return;
        }
        else if (Speed > 10)
        {
            Speed = 10;
        }
    }

    /// <summary>
    /// KaiOK and GuanOK are the only methods here that move the state out of the two waits at 0,
    /// after the doors are set to open or close.
    /// </summary>
    private void KaiOK()
    {
        isMo = 2;
    }
    
    private void GuanOK()
    {
        isMo = 3;
    }

    private void ToSta()
    {
        // Speed equals the remaining distance capped at 10, so the approach slows down; within 0.2
        // the vehicle snaps to the stop, opens the doors and waits at state 0.
        Speed = Vector3.Distance(Tcp, transform.position);
        if (Speed > 10)
        {
            Speed = 10;
        }
        transform.LookAt(Tcp);
        transform.position = Vector3.MoveTowards(transform.position, Tcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Tcp, transform.position) < 0.2)
        {
            transform.position = Tcp;
            OpenD();
            isMo = 0;
            Speed = 1;
        }
    }
}
