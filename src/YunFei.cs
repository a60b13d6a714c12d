/*
 * Moves one Yc object to P, asks its YunCeng for the next object, then moves on to End and
 * destroys itself.
 */
using UnityEngine;

public class YunFei : MonoBehaviour
{
    /// <summary>
    /// IsOk stays 0 until Init, so Update does nothing before Init. A value of 1 means the object
    /// is heading to P, and 2 means it is heading to End.
    /// </summary>
    int IsOk;
    GameObject yc;
    Vector3 P, End;
    public void Init(GameObject Ycb)
    {
        yc = Ycb;
        P = new Vector3(145f, 10, 92);
        End= new Vector3(320, 10, 92);
        IsOk = 1;
    }

    void Update()
    {
      if (IsOk==1)
        {
            transform.position = Vector3.MoveTowards(transform.position, P, Time.deltaTime*10f);
            if (Vector3.Distance(P, transform.position) < 0.2f)
            {
                IsOk = 2;
                yc.GetComponent<YunCeng>().Next();
            }
        }
        else
       if (IsOk == 2)
        {

            transform.position = Vector3.MoveTowards(transform.position, End, Time.deltaTime * 10f);
            if (Vector3.Distance(End, transform.position) < 0.2f)
            {
               Destroy(gameObject);
            }
        }
      
    }
}
