using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forwards its Prop and PropN to the panel's ConProp on click.
/// </summary>
public class EntItem : MonoBehaviour
{
    public int Prop;
    public int PropN;
    Button go;
    // Start is called before the first frame update
    void Start()
    {
        go = gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }
    void send() {
        UiManager._Instance.EntPanelManager.EntPanelctrl.ConProp(Prop, PropN);
    }
}
