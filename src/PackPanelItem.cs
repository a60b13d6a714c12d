using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A listed item of the pack: holds its prop id str and shows the item's details on click.
/// </summary>
public class PackPanelItem : MonoBehaviour
{
    public int str;
    Button go;
    void Start()
    {
        go = gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }
    void send()
    {
        Tools.ShowProp(str);
    }
}
