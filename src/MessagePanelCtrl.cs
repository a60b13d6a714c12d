using UnityEngine;
using UnityEngine.UI;

public class MessagePanelCtrl : MonoBehaviour
{
    public MessagePanelManager MessagePanelmanager;
    public void Init()
    {
        MessagePanelmanager = gameObject.GetComponent<MessagePanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Back to the home map (Id 100, the map SetPanelCtrl.GoHome falls back to): its scene is
    /// loaded behind the loading screen.
    /// </summary>
    public void Homeland()
    {
        Back();
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].Id == 100)
            {
                UiManager._Instance.InitLoadpanl(DataManager._Instance.map[i].MapRes);
                break;
            }
        }
    }
    /// <summary>
    /// The player's account: the profile panel.
    /// </summary>
    public void PlayerAccout()
    {
        Back();
        UiManager._Instance.InitAccoutDesPanel();
    }
}
