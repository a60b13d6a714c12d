/*
 * Counts BTC down from 1.5 seconds each frame, then disables itself and hides its object instead
 * of destroying it.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewsTips : MonoBehaviour
{


    public float BTC = 1.5f;
    void Update ()
    {
		BTC -= Time.deltaTime;
        if(BTC < 0)
        {
            // BTC is not reset here. If the object and component are turned back on without
            // restoring BTC, they hide again on the next frame.
            GetComponent<NewsTips>().enabled = false;
            gameObject.SetActive(false);

        }
	}
}
