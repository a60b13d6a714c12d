using UnityEngine;

public class LuoShi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // First drop after 2 seconds, then every 5 seconds for as long as this object lives.
        InvokeRepeating("Luo", 2f, 5f);
    }

    /// <summary>
    /// 石莱恩投石头
    /// </summary>
    void Luo()
    {
        // Rocks fall only while the attack flag is set; the cutscene clears that flag while
        // running.
        if (UiManager._Instance.isWhetherAttack)
        {
            GameObject go = Instantiate(Resources.Load("Obj/Npc/DaShi") as GameObject);

            go.transform.name = "Shi";
            go.AddComponent<ToAtt>();
            go.GetComponent<ToAtt>().ShiInit();
            Debug.Log("Luo");
        }
    }
}
