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
    public void Homeland()
    {
        throw new System.NotImplementedException();
    }
    public void PlayerAccout()
    {
        throw new System.NotImplementedException();
    }
}
