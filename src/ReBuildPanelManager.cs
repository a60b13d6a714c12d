/*
 * Assembles the rebuild panel on this GameObject and keeps the added controller and view in public
 * fields.
 */
using UnityEngine;

public class ReBuildPanelManager : MonoBehaviour
{
    public ReBuildPanelCtrl ReBuildPanelctrl;
    public ReBuildPanelView ReBuildPanelview;
    public void Init()
    {
        ReBuildPanelctrl = gameObject.AddComponent<ReBuildPanelCtrl>();
        ReBuildPanelctrl.Init();
        ReBuildPanelview = gameObject.AddComponent<ReBuildPanelView>();
        ReBuildPanelview.Init();
    }
}
