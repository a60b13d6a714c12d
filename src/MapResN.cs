/*
 * Ties a placed map object to the player data's mapPn counters. Start hands Num to the
 * EnemyMoveAi, PreyMoveAi or BotanyInteraction picked by tag; ResN, called from EnemyMoveAi on
 * death, lowers the matching mapPn entry by one, clamped at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapResN : MonoBehaviour
{
    public int ID;
    public int Num;

    private void Start()
    {
        if(this.gameObject.tag == "Enemy")
        {
            this.gameObject.transform.GetComponent<EnemyMoveAi>().ResNum = Num;
        }
        else if(this.gameObject.tag == "Prey")
        {
            this.gameObject.transform.GetComponent<PreyMoveAi>().ResNum = Num;
        }
        else if(this.gameObject.tag == "Res")
        {
            this.gameObject.transform.GetComponent<BotanyInteraction>().ResNum = Num;
        }
    }

    public void ResN()
    {
        // Only the first entry with a matching Id changes; if none matches, nothing happens.
        for(int i = 0;i < UiManager._Instance.playerdata.mapPn.Count; i++)
        {
            if(UiManager._Instance.playerdata.mapPn[i].Id == ID)
            {
                UiManager._Instance.playerdata.mapPn[i].Num -= 1;

                if(UiManager._Instance.playerdata.mapPn[i].Num < 0)
                {
                    UiManager._Instance.playerdata.mapPn[i].Num = 0;
                }

				break;
            }
        }
    }
}
