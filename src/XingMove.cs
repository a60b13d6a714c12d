/*
 * Flies an object toward a world position while it shrinks from 4 times to normal size. On arrival
 * it tells the main panel to show the result, then switches itself off.
 */
using UnityEngine;

public class XingMove : MonoBehaviour
{
    private bool IsOK;
    private Vector3 Po;
    private float m;
    /// <summary>
    /// Resets the object to its parent's origin at scale 4. Po is a world position, because Update
    /// moves transform.position, not the local position.
    /// </summary>
    public void Init(Vector3 v)
    {
        gameObject.transform.localScale = Vector3.one * 4;
        gameObject.transform.localPosition = Vector3.zero;
        Po = v;
        m = 4;
        IsOK = true;
    }
    private void Update()
    {
        if (IsOK)
        {
            // Moves up to 800 units per second, while the scale drops 2 per second from 4 to 1,
            // which takes about 1.5 seconds.
            transform.position = Vector3.MoveTowards(transform.position, Po, Time.deltaTime * 800);
            if (m > 1)
            {
                m -= Time.deltaTime * 2;
                transform.localScale = Vector3.one * m;
            }
            else
            {
                transform.localScale = Vector3.one;
            }
            // Within 0.1 units the object snaps to Po. Afterward the component and the GameObject
            // are disabled, so a later Init takes effect only once both are enabled again.
            if (Vector3.Distance(Po, transform.position) < 0.1f)
            {
                IsOK = false;
                transform.position = Po;
                UiManager._Instance.MainPanelManager.MainPanelctrl.XingShow();
                transform.GetComponent<XingMove>().enabled = false;
                gameObject.SetActive(false);
            }
        }
    }
}
