using UnityEngine;

/// <summary>
/// 老婆婆说话
/// </summary>
public class Lao : MonoBehaviour
{
    float StrTime;
    // Update is called once per frame
    void Update()
    {
        // Line 779 is repeated roughly every 8 seconds, the first time after 8 seconds.
        StrTime += Time.deltaTime;
        if (StrTime > 8)
        {
            StrTime = 0;
            Tools.HinSpeakPanel(gameObject, 779);
        }

    }
}
