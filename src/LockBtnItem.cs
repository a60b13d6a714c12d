/*
 * On click it calls UiManager's InitJiePanel, then passes this entry's str to the Jie panel
 * controller's Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockBtnItem : MonoBehaviour
{
    public Button Btn;
    public int str;
    // Start is called before the first frame update
    void Start()
    {
        Btn = gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
    }
    private void OnChick()
    {
        UiManager._Instance.InitJiePanel();
        UiManager._Instance.JiePanelManager.JiePanelctrl.Refresh(str);
    }
    
}
