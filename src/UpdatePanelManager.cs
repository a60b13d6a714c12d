/*
 * Adds this panel's controller component to the GameObject and then its view component, calling
 * Init on each right after adding it.
 */
using UnityEngine;

public class UpdatePanelManager : MonoBehaviour
{
    public UpdatePanelCtrl UpdatePanelctrl;
    public UpdatePanelView UpdatePanelview;
    public void Init()
    {
        UpdatePanelctrl = gameObject.AddComponent<UpdatePanelCtrl>();
        UpdatePanelctrl.Init();
        UpdatePanelview = gameObject.AddComponent<UpdatePanelView>();
        UpdatePanelview.Init();
    }
}
