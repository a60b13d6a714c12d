/*
 * Keeps a chain of Yc objects as its children. Start registers this object as
 * UiManager._Instance.Yun, and Init spawns the first Yc at local zero with a YunFei mover. Next
 * spawns each later one at local x -100, and Over destroys all the children.
 */
using UnityEngine;

public class YunCeng : MonoBehaviour
{
    private void Start()
    {
        UiManager._Instance.Yun = gameObject;
    }
    public void Init()
    {
      GameObject mm=  Instantiate(Resources.Load("Obj/StaticObj/Yc"), gameObject.transform) as GameObject;
        mm.transform.localPosition = Vector3.zero;
        mm.AddComponent<YunFei>();
        mm.GetComponent<YunFei>().Init(gameObject);
    }
    public void Next()
    {
        GameObject mm = Instantiate(Resources.Load("Obj/StaticObj/Yc"), gameObject.transform) as GameObject;
        mm.transform.localPosition = new Vector3(-100, 0, 0);
        mm.AddComponent<YunFei>();
        mm.GetComponent<YunFei>().Init(gameObject);
    }
    public void Over()
    {
        if (gameObject.transform.childCount>0)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
               Destroy (gameObject.transform.GetChild(i).gameObject); 
            }
        }
    }
}
