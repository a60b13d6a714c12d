/*
 * Slowly pulses a Light's intensity between about 0 and 1.6 in steps of 0.2 every ten seconds,
 * changing direction when either end is reached.
 */
using UnityEngine;

public class LightMove : MonoBehaviour
{
    public bool iskai;
    private float str;
    private float end;
    /// <summary>
    /// Init must run before LateUpdate does anything useful. A light that starts lit begins dimming
    /// after 10 seconds; an unlit one (str 0, end 0) begins brightening after 10 seconds.
    /// </summary>
    public void Init()
    {
        str = gameObject.GetComponent<Light>().intensity;
        if (str > 0)
        {
            end = 10;
        }
    }
    private void LateUpdate()
    {
        if (iskai)
        {
            // str holds the intensity at the last turn, and its sign picks the direction: positive
            // dims, zero brightens.
            if (str > 0)
            {
                end -= Time.deltaTime;
                if (end <= 0)
                {
                    // At 0 or below, str is set to that value, which switches the next frames to
                    // the brightening branch without changing intensity this time. A full swing
                    // from 1.6 to 0 takes eight steps, about 80 seconds.
                    if (gameObject.GetComponent<Light>().intensity<=0)
                    {
                        str = gameObject.GetComponent<Light>().intensity;
                        return;
                    }
                    gameObject.GetComponent<Light>().intensity -= 0.2f;
                    end = 10;
                }
            }
            else
            {
                end += Time.deltaTime;
                if (end >= 10)
                {
                    // At 1.6 or above, str takes that positive value, so the next frames switch to
                    // dimming.
                    if (gameObject.GetComponent<Light>().intensity >= 1.6f)
                    {
                        str = gameObject.GetComponent<Light>().intensity;
                        return;
                    }
                    gameObject.GetComponent<Light>().intensity += 0.2f;
                    end = 0;
                }
            }
        }
    }
}
