/*
 * Gives this object the mail panel's controller and view; Init adds and initialises the controller
 * before the view.
 */
using UnityEngine;

public class MailPanelManager : MonoBehaviour
{
    public MailPanelCtrl MailPanelctrl;
    public MailPanelView MailPanelview;
    public void Init()
    {
        MailPanelctrl = gameObject.AddComponent<MailPanelCtrl>();
        MailPanelctrl.Init();
        MailPanelview = gameObject.AddComponent<MailPanelView>();
        MailPanelview.Init();
    }
}
