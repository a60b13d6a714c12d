using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No behaviour yet; only a script on a diary entry.
/// </summary>
public class DiaryItem : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
}
