using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A suggested dish of an inn order: on click it hands its Prop, PropN and Gold to the panel's
/// ConProp.
/// </summary>
public class InnMeItem : MonoBehaviour
{
    public int Prop;
    public int PropN;
    public int Gold;
    Button go;
    void Start()
    {
        go = gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }
    void send()
    {
        UiManager._Instance.NpcRequirePanelManager.NpcRequirePanelctrl.ConProp(Prop, PropN, Gold);
    }
}
