/*
 * Makes a pet follow the first child of UiManager's Mnpc once Init has set player and IsOk. Each
 * physics step stores the distance to the player in speed. Beyond 1.5 units the pet turns toward
 * the player on the horizontal plane and moves at 1.5 times that distance per second. So it closes
 * fast when far and slows when near; at 1.5 units or less the Speed parameter is reset to 0 once.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;


public class PetGo : MonoBehaviour
{
    public float speed = 1;
    public bool isRun = false;
    public Transform player;
    public bool IsOk;
    public void Init()
    {
        speed = 6;
        player = UiManager._Instance.Mnpc.transform.GetChild(0).transform;
        IsOk = true;
    }
    void FixedUpdate()
    {
        if (IsOk)
        {
            speed = Vector3.Distance(player.position, transform.position);
            if (speed > 1.5f)
            {
                PetSmothFlow();
            }
            else
            {
                if (isRun)
                {
                    isRun = false;
                    gameObject.transform.GetComponent<Animator>().SetFloat("Speed", 0);
                }
            }
        }
    }
    void PetSmothFlow()
    {
        if (!isRun)
        {
            // The Animator gets the distance only on the switch from idle to running, not on every
            // step.
            gameObject.transform.GetComponent<Animator>().SetFloat("Speed", speed);
            isRun = true;
        }
        Vector3 pp = new Vector3(player.position.x, gameObject.transform.position.y, player.position.z);
        this.transform.LookAt(pp);
        // Example: 10 units away with a 0.02 s fixed step moves 10 * 1.5 * 0.02 = 0.3 units this
        // step.
        transform.position = Vector3.MoveTowards(transform.position, player.position, Time.fixedDeltaTime * speed * 1.5f);
    }
    void OutBusy()
    {

    }
}
