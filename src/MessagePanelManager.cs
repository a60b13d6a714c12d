/*
 * Sets up the message panel by adding and initialising MessagePanelCtrl, which looks this manager
 * up, then MessagePanelView.
 */
using UnityEngine;

public class MessagePanelManager : MonoBehaviour
{
    public MessagePanelCtrl MessagePanelctrl;
    public MessagePanelView MessagePanelview;
    public void Init()
    {
        MessagePanelctrl = gameObject.AddComponent<MessagePanelCtrl>();
        MessagePanelctrl.Init();
        MessagePanelview = gameObject.AddComponent<MessagePanelView>();
        MessagePanelview.Init();
    }
}
