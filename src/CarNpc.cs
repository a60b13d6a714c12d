/*
 * Declares three private parameterless methods whose bodies are empty.
 */
using UnityEngine;

public class CarNpc : MonoBehaviour
{
    private void OutBusy()
    {

    }
    private void OverFish()
    {

    }
    private void OutAtt()
    {
    }
}
