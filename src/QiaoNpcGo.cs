using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; neither Start nor QiaoNpc does any work.
/// </summary>
public class QiaoNpcGo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    void QiaoNpc()
    {
    }
}
