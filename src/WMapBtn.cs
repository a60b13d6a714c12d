/*
 * Turns a button into a toggle for the world map controller's MapName.
 */
using UnityEngine;
using UnityEngine.UI;

public class WMapBtn : MonoBehaviour
{
    Button go;
    void Start()
    {
        go= gameObject.GetComponent<Button >();
        go.onClick.AddListener(send);
    }
    void  send()
    {
        // Selection is by GameObject name. Clicking the selected button again sets MapName to
        // null, and any other button replaces it; Show then redraws for the new state.
        if (UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName== gameObject.transform.name )
        {
            UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName = null;
        }
        else
        {
            UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName = gameObject.transform.name;
        }

        UiManager._Instance.WMapPanelManager.WMapPanelctrl.Show();
    }
}
