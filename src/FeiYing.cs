/*
 * Spawns a DaYing prefab named Ying with a ToAtt component 5 seconds after Start and every 60
 * seconds after that, but only while UiManager's isWhetherAttack is set. The flag ke alternates
 * spawns between a 0.5-scale InitB variant and a 0.8-scale InitA variant, and the first spawn is
 * the small one.
 */
using UnityEngine;

public class FeiYing : MonoBehaviour
{
    private bool ke;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("Fei", 5, 60);
        ke = true;
    }

    void Fei()
    {
        if (UiManager._Instance.isWhetherAttack)
        {
            GameObject bobo = Resources.Load("Obj/Npc/DaYing") as GameObject;
            bobo = Instantiate(bobo);
            bobo.transform.name = "Ying";
            bobo.AddComponent<ToAtt>();
            if (ke)
            {
                bobo.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                bobo.GetComponent<ToAtt>().InitB();
                ke = false;
                
            }
            else
            {
                bobo.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                bobo.GetComponent<ToAtt>().InitA();
                ke = true;
                
            }
            Debug.Log("yingfei");
        }
    }
}
