/*
 * When an object tagged Role enters the trigger, the NPC turns off its own capsule collider and,
 * after 0.5 seconds, shows six speech lines in a chain of Invoke calls 3 seconds apart; Over then
 * cancels anything pending and turns the collider back on.
 */
using UnityEngine;

public class FishNpc : MonoBehaviour
{
    private int p;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag== "Role")
        {
            // With the collider off, the trigger cannot restart the sequence while it is playing.
            gameObject.GetComponent<CapsuleCollider>().enabled = false;
            Invoke("Spa",0.5f);
        }
    }

    private void Spa()
    {
        Tools.HinSpeakPanel(gameObject, 768);
        Invoke("Spb",3f);
    }
    private void Spb()
    {
        Tools.HinSpeakPanel(gameObject, 769);
        Invoke("Spc", 3f);
    }
    private void Spc()
    {
        Tools.HinSpeakPanel(gameObject, 770);
        Invoke("Spd", 3f);
    }
    private void Spd()
    {
        Tools.HinSpeakPanel(gameObject, 771);
        Invoke("Spe", 3f);
    }
    private void Spe()
    {
        Tools.HinSpeakPanel(gameObject, 772);
        Invoke("Spf", 3f);
    }
    private void Spf()
    {
        Tools.HinSpeakPanel(gameObject, 773);
        Invoke("Over",3f);
    }
    private void Over()
    {
        CancelInvoke();
        gameObject.GetComponent<CapsuleCollider>().enabled = true;
    }

    private void InFish()
    {
    }
}
