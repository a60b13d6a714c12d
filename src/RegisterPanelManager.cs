/*
 * Puts the register panel together: the controller first, then the view, each added to this object
 * and initialized.
 */
using UnityEngine;

public class RegisterPanelManager : MonoBehaviour
{
    public RegisterPanelCtrl RegisterPanelctrl;
    public RegisterPanelView RegisterPanelview;
    public void Init()
    {
        RegisterPanelctrl = gameObject.AddComponent<RegisterPanelCtrl>();
        RegisterPanelctrl.Init();
        RegisterPanelview = gameObject.AddComponent<RegisterPanelView>();
        RegisterPanelview.Init();
    }
}
