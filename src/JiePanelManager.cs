/*
 * Init attaches the panel's controller and view to this object and runs the Init of each,
 * controller first.
 */
using UnityEngine;

public class JiePanelManager : MonoBehaviour
{
    public JiePanelCtrl JiePanelctrl;
    public JiePanelView JiePanelview;
    public void Init()
    {
        JiePanelctrl = gameObject.AddComponent<JiePanelCtrl>();
        JiePanelctrl.Init();
        JiePanelview = gameObject.AddComponent<JiePanelView>();
        JiePanelview.Init();
    }
}
