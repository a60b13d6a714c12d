/*
 * A Unity component that, on Start, stores its GameObject in UiManager._Instance.Mnpc, runs
 * Tools.PlaHZ and queues Tools.MakePet one second later. Xun queues Maox one second out, but only
 * when Mx is true and Type is at least 0. Maox enables the TuanGo on the first child and calls
 * Init with Op, Tp and Type. It skips that step while the TuanGo is already enabled, so it
 * initializes the component at most once per enable.
 */
using UnityEngine;

public class MrNpc : MonoBehaviour
{

    public int Op;
    public int Tp;
    public bool Mx;

    public int Type;
    void Start()
    {
        Mx = false;
        UiManager._Instance.Mnpc = gameObject;
        Tools.PlaHZ();
        // Invoke finds Cc by its name string, so renaming Cc would silently stop the call.
        Invoke("Cc", 1f);
        // Type becomes -1 right after the Invoke is queued. Xun and Maox do nothing until other
        // code raises Type and sets Mx to true.
        Type = -1;
    }

    public void Xun()
    {
        if (Mx == true)
        {
            if (Type > -1)
            {
                Invoke("Maox", 1f);
            }
        }
    }

    void Cc()
    {


        Tools.MakePet();


    }
    public void Maox()
    {   
        if (Type < 0) {
            return;
        }



        // Needs a first child with a TuanGo component. GetChild(0) throws if the object has no
        // children.
        if (gameObject.transform.GetChild(0).transform.GetComponent<TuanGo>().enabled == false)
        {
            gameObject.transform.GetChild(0).transform.GetComponent<TuanGo>().enabled = true;
            gameObject.transform.GetChild(0).transform.GetComponent<TuanGo>().Init(Op, Tp, Type);


        }
    }


}
