/*
 * Passes this button's str to the build panel as its NowType and refreshes the panel's second list
 * with the same value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnItem : MonoBehaviour
{
    public int str;
    Button go;
    // Start is called before the first frame update
    void Start()
    {
        
        go = gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }
    void send() {
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.NowType = str;
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.RefreshTwo(str);
    }
}
