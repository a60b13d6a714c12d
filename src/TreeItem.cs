/*
 * On Start, fetches the Button on this GameObject and routes its clicks to OnChick.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreeItem : MonoBehaviour
{
    public Button End;
    public int str;
    private void Start()
    {
        // Replaces any End value assigned in the Inspector with this object's own Button.
        End = this.gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }

    public void OnChick()
    {

    }

}
