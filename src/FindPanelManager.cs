/*
 * Init adds the find panel's controller and view to this object, initialising each right after
 * adding it.
 */
using UnityEngine;

public class FindPanelManager : MonoBehaviour
{
    public FindPanelCtrl FindPanelctrl;
    public FindPanelView FindPanelview;
    public void Init()
    {
        FindPanelctrl = gameObject.AddComponent<FindPanelCtrl>();
        FindPanelctrl.Init();
        FindPanelview = gameObject.AddComponent<FindPanelView>();
        FindPanelview.Init();
    }
}
