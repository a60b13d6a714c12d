using UnityEngine;

public class JaoDou : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        bool isNon = false;

        if (UiManager._Instance.playerdata.completed.Count > 0)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == 63)
                {
                    if (UiManager._Instance.playerdata.completed[i].Npcid == 5147)
                    {
                        isNon = true;
                        break;
                    }
                    // Only the first completed entry with Id 63 is checked; its Npcid alone
                    // decides isNon.
                    break;
                }
            }
        }

        Vector3 vect = new Vector3(21, 2, 35);

        if (isNon)
        {
            Random.InitState((int)System.DateTime.Now.Ticks);
            // Range with int bounds excludes 5, so it yields 1 to 4: 2025 is chosen one time in
            // four and 2027 otherwise.
            if (Random.Range(1, 5) == 1)
            {
              
                Tools.GenerateTWO(309, 2025, vect,0,90, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft,UiManager._Instance.BackObj);
            }
            else
            {
               
                Tools.GenerateTWO(309, 2027, vect, 0, 90, 0,UiManager._Instance.WeaponRig,UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj);
            }
        }
        else
        {
            Tools.GenerateTWO(309, 2026, vect, 0, 90, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj);

        }

        Tools.HinSpeakPanel(gameObject, 780);
    }

}
