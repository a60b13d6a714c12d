/*
 * Switches a Light on and off and, while it is on, sets its intensity from the sun's sky value so
 * it shines only during one window of the sun's cycle.
 */
using UnityEngine;

public class LiMove : MonoBehaviour
{
    public bool isOperation;
    /// <summary>
    /// Toggles the light. Switching it off also zeroes the intensity at once instead of waiting for
    /// FixedUpdate.
    /// </summary>
    public void Open()
    {
        if (!isOperation)
        {
            isOperation = true;
        }
        else
        {
            isOperation = false;
            gameObject.GetComponent<Light>().intensity = 0;
        }
    }
    public void Off()
    {
        isOperation = false;
        gameObject.GetComponent<Light>().intensity = 0;
    }
    private void FixedUpdate()
    {
        // When sky is outside the open range (216, 336), nothing is written, so the light keeps
        // whatever intensity it last had.
        if (isOperation && DataManager._Instance.sun.GetComponent<sunMove>().sky > 216 && DataManager._Instance.sun.GetComponent<sunMove>().sky < 336)
        {
            // Intensity ramps up over 216 to 240, holds at 4 from 240 to 312, and ramps down over
            // 312 to 336. At sky 240 the ramp reaches 4, and at 336 it reaches 0.
            if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 216 && DataManager._Instance.sun.GetComponent<sunMove>().sky <= 240)
            {
                float m = (DataManager._Instance.sun.GetComponent<sunMove>().sky - 216) / 24 * 4;
                gameObject.GetComponent<Light>().intensity = m;
            }
            else if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 240 && DataManager._Instance.sun.GetComponent<sunMove>().sky <= 312)
            {
                gameObject.GetComponent<Light>().intensity = 4;
            }
            else if (DataManager._Instance.sun.GetComponent<sunMove>().sky > 312 && DataManager._Instance.sun.GetComponent<sunMove>().sky <= 336)
            {
                float m = (336 - DataManager._Instance.sun.GetComponent<sunMove>().sky) / 24 * 4;
                gameObject.GetComponent<Light>().intensity = m;
            }
        }
    }
}
