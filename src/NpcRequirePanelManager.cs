/*
 * Adds the panel's controller and view as components on this GameObject and keeps both, so callers
 * such as InnMeItem reach NpcRequirePanelctrl through this manager.
 */
using UnityEngine;

public class NpcRequirePanelManager : MonoBehaviour
{
    public NpcRequirePanelCtrl NpcRequirePanelctrl;
    public NpcRequirePanelView NpcRequirePanelview;
    public void Init()
    {
        // Each call adds new components, so call Init once.
        NpcRequirePanelctrl = gameObject.AddComponent<NpcRequirePanelCtrl>();
        NpcRequirePanelctrl.Init();
        NpcRequirePanelview = gameObject.AddComponent<NpcRequirePanelView>();
        NpcRequirePanelview.Init();
    }
}
