/*
 * Creates the NoticePanelCtrl and NoticePanelView components on this object and calls Init on
 * each, the controller before the view.
 */
using UnityEngine;

public class NoticePanelManager : MonoBehaviour
{
    public NoticePanelCtrl NoticePanelctrl;
    public NoticePanelView NoticePanelview;
    public void Init()
    {
        NoticePanelctrl = gameObject.AddComponent<NoticePanelCtrl>();
        NoticePanelctrl.Init();
        NoticePanelview = gameObject.AddComponent<NoticePanelView>();
        NoticePanelview.Init();
    }
}
