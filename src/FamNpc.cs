/*
 * At scene start, scans the player's family list for the first entry with Id 5 and state 0 and
 * spawns one object through Tools.GenerateTWO at the fixed point (51, 2, 13) with a 315 degree Y
 * rotation, passing UiManager's weapon and back attachment references; the return ensures at most
 * one spawn.
 */
using UnityEngine;

public class FamNpc : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (UiManager._Instance.playerdata.myfamily.Count > 0)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.myfamily.Count; i++)
            {
                if (UiManager._Instance.playerdata.myfamily[i].Id == 5 && UiManager._Instance.playerdata.myfamily[i].state==0)
                {
                    Debug.Log("ZAO");
                    Vector3 pos = new Vector3(51, 2, 13);
                    Tools.GenerateTWO(306, 1049, pos, 0, 315, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                    return;
                }
            }
        }    
    }
}
