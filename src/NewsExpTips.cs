/*
 * Moves its object upward in world space at 80 units per second on each physics step. It destroys
 * the object once BTC, one second by default, drops below zero.
 */
using UnityEngine;

public class NewsExpTips : MonoBehaviour
{


    public float BTC = 1f;
    void FixedUpdate()
    {

        transform.Translate(Vector3.up * Time.fixedDeltaTime * 80, Space.World);
        BTC -=  Time.fixedDeltaTime;
        if(BTC < 0)
        {
            Destroy(gameObject);
        }

    }
}
