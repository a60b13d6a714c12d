/*
 * Server list entry that, on click, shows the chosen server's name on the server selection view
 * and goes back from the select panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResgisterItem : MonoBehaviour
{
    public Button btn;
    public int str;
    private void Start()
    {
        btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(Send);
    }
    private void Send()//把玩家选择的服务器放置下来
    {
        // Matches on ServerId, not list position. With no match nothing happens; if several rows
        // share the Id, each one writes the name and calls Back, so the last match wins.
        for (int i = 0; i < DataManager._Instance.server.Count; i++)
        {
            if (DataManager._Instance.server[i].ServerId == str)
            {
                UiManager._Instance.SelectServerPanelManager.SelectServerPanelview.NameText.text = DataManager._Instance.server[i].ServerName;
                UiManager._Instance.SelectPanelManager.SelectPanelctrl.Back();
            }
        }
    }
}
