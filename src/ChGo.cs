/*
 * Moves an object to a fixed dock point, makes a set number of ShopDeal.ChuanNpc calls there, then
 * sends it back to where it started, using a state machine in isMo that FixedUpdate steps. Init
 * starts the trip from the current position; Bnit instead places the object at the dock and sends
 * it back. On arrival back, the parent's Matougo component gets Mk after a full trip, or Gv after
 * Bnit.
 */
using UnityEngine;

public class ChGo : MonoBehaviour
{
    /// <summary>0静止  1启动 2开门  3关门   4 离开  </summary>
    int isMo = 0;
    Vector3 Fcp;
    Vector3 Tcp;
    Vector3 Lcp;

    float Speed;
    float DoTime;

    /// <summary>
    /// Number of calls left at the dock; Init sets it to 6.
    /// </summary>
    int Pp;
    public void Bnit() {
        Fcp = this.gameObject.transform.position;
        Tcp = new Vector3(178,0,110);
        Lcp = Fcp;
        this.gameObject.transform.position = Tcp;
        this.Speed = 1;
        isMo = 4;
    }
    public void Init()
    {
        Pp = 6;
        DoTime = 2.0f;
        isMo = 1;
        Fcp = this.gameObject.transform.position;
        Tcp = new Vector3(178, 0, 110);
        Lcp = Fcp;
    }
    void FixedUpdate()
    {
        if(isMo == 1)
        {
            ToSta();
        }
        else if (isMo == 2)
        {
            // One call fires every 2 seconds of fixed time. With Pp at 6, calls fall at 2, 4 … 12
            // seconds, and the next tick, at 14, switches to leaving.
            DoTime -= Time.fixedDeltaTime;
            if (DoTime < 0)
            {
                DoTime = 2.0f;
                if (Pp <= 0)
                {
                    isMo = 3;
                }
                else
                {
                    Pp--;

                    ShopDeal.ChuanNpc();
                }
            }
        }
        else if (isMo == 3)
        {
            ToLev();
        }
        else if (isMo == 4)
        {
            ToCh();
        }
    }

    private void ToCh()
    {
        transform.LookAt(Lcp);
        transform.position = Vector3.MoveTowards(transform.position,
        Lcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Lcp, transform.position) < 1.0f)
        {
            isMo = 0;
            this.gameObject.transform.parent.gameObject.GetComponent<Matougo>().Gv();
            Speed = 1;
        }
        else
        {
            // Speed grows with distance from the dock, between 1 and 10, so the object speeds up
            // as it pulls away; the new value applies on the next step.
            Speed = Vector3.Distance(Tcp, transform.position);
            if(Speed < 1 ){
                Speed = 1;
                return;
            }
            else if(Speed > 10){
                Speed = 10;
            }
        }
    }
    private void ToLev()
    {
        transform.LookAt(Lcp);
        transform.position = Vector3.MoveTowards(transform.position,
        Lcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Lcp, transform.position) < 1.0f)
        {
            isMo = 0;
            this.gameObject.transform.parent.gameObject.GetComponent<Matougo>().Mk();
            Speed = 1;
            // Deactivating the object stops FixedUpdate until it is enabled again.
            this.gameObject.SetActive(false);
        }else{
        Speed = Vector3.Distance(Tcp, transform.position);
            if(Speed < 1 ){
                Speed = 1;
                return;
            }
            else if(Speed > 10){
                Speed = 10;
            }
        }
    }


    private void ToSta()
    {
        // Approach speed is the remaining distance capped at 10 with no lower limit, so the object
        // slows as it nears the dock; within 0.2 it is snapped onto it.
        Speed =Vector3.Distance(Tcp, transform.position);
        if(Speed >10){
            Speed = 10;
        }
        transform.LookAt(Tcp);
        transform.position = Vector3.MoveTowards(transform.position, Tcp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Tcp, transform.position) < 0.2)
        {
            transform.position = Tcp;
            isMo = 2;
            Speed = 1;
        }
    }
}
