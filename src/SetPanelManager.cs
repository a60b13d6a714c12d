/*
 * Adds the set panel's controller and view to this object and initializes each once it is added.
 */
using UnityEngine;

public class SetPanelManager : MonoBehaviour
{
    public SetPanelCtrl SetPanelctrl;
    public SetPanelView SetPanelview;
    public void Init()
    {
        SetPanelctrl = gameObject.AddComponent<SetPanelCtrl>();
        SetPanelctrl.Init();
        SetPanelview = gameObject.AddComponent<SetPanelView>();
        SetPanelview.Init();
    }
}
