/*
 * Init adds the mailbox panel's controller and view as components of this object and calls Init on
 * each straight after.
 */
using UnityEngine;

public class MailBoxPanelManager : MonoBehaviour
{
    public MailBoxPanelCtrl MailBoxPanelctrl;
    public MailBoxPanelView MailBoxPanelview;
    public void Init()
    {
        MailBoxPanelctrl = gameObject.AddComponent<MailBoxPanelCtrl>();
        MailBoxPanelctrl.Init();
        MailBoxPanelview = gameObject.AddComponent<MailBoxPanelView>();
        MailBoxPanelview.Init();
    }
}
