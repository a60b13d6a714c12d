/*
 * Update runs one of two animations chosen by Isok, where 0 means idle. Init starts a shrink from
 * scale 1 to 0, then calls OverDd and destroys the object. Initb starts a slide to the local
 * origin, then snaps there, makes the Button interactable and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveItem : MonoBehaviour
{
    private int Isok;
    private float m;
    private Vector3 P;
    public void Init()
    {
        Isok = 1;
        m = 1;
    }
    public void Initb() 
    {
        Isok = 2;
        P = Vector3.zero;
    }
    // Update is called once per frame
    void Update()
    {
        if (Isok == 1)
        {
            // m falls by 2 per second, so starting from 1 it drops below 0 after about half a
            // second.
            m -= Time.deltaTime * 2;
            if (m<0)
            {
                Isok = 0;
                m = 0;
                transform.localScale = Vector3.zero;
                UiManager._Instance.MainPanelManager.MainPanelctrl.OverDd();
                Destroy(gameObject);
            }
            else
            {
                transform.localScale = Vector3.one * m;
            }
        }
        else if (Isok == 2) 
        {
            // Moves at 800 units per second toward P, which Initb sets to zero.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition,P,Time.deltaTime*800);
            // The 0.1 threshold ends the slide, and the snap to P removes the remainder.
            if (Vector3.Distance(P,transform.localPosition)<0.1f)
            {
                Isok = 0;
                transform.localPosition = P;
                transform.GetComponent<Button>().interactable = true;
                // Disabling the component stops Update; Initb does not re-enable it.
                transform.GetComponent<MoveItem>().enabled = false;
            }
        }
    }

    
}
