using UnityEngine;

public class Sroot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(gameObject.transform.name);
        // Registers itself in Start, so UiManager._Instance must already exist by then.
        UiManager._Instance.Sroot = gameObject;
    }
}
