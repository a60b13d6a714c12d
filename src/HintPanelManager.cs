/*
 * Init adds the hint controller, which then looks up this manager beside it, followed by the view,
 * each initialised once added.
 */
using UnityEngine;

public class HintPanelManager : MonoBehaviour
{
    public HintPanelCtrl HintPanelctrl;
    public HintPanelView HintPanelview;
    public void Init()
    {
        HintPanelctrl = gameObject.AddComponent<HintPanelCtrl>();
        HintPanelctrl.Init();
        HintPanelview = gameObject.AddComponent<HintPanelView>();
        HintPanelview.Init();
    }
}
