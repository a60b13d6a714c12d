/*
 * Off hides this object unless the object is named exactly Zy.
 */
using UnityEngine;

public class Szoff : MonoBehaviour
{
    void Off()
    {
        if (gameObject.transform.name != "Zy")
        {          
         gameObject.SetActive(false);
        }
    }
}
