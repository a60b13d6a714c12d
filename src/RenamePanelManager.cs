/*
 * Wires up the rename panel by adding its controller and view to this GameObject and initializing
 * both.
 */
using UnityEngine;

public class RenamePanelManager : MonoBehaviour
{
    public RenamePanelCtrl RenamePanelctrl;
    public RenamePanelView RenamePanelview;
    public void Init()
    {
        RenamePanelctrl = gameObject.AddComponent<RenamePanelCtrl>();
        RenamePanelctrl.Init();
        RenamePanelview = gameObject.AddComponent<RenamePanelView>();
        RenamePanelview.Init();
    }
}
