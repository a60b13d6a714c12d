/*
 * Sets up the intensify panel by adding its controller and then its view to this object, calling
 * Init on each immediately.
 */
using UnityEngine;

public class IntensifyPanelManager : MonoBehaviour
{
    public IntensifyPanelCtrl IntensifyPanelctrl;
    public IntensifyPanelView IntensifyPanelview;
    public void Init()
    {
        IntensifyPanelctrl = gameObject.AddComponent<IntensifyPanelCtrl>();
        IntensifyPanelctrl.Init();
        IntensifyPanelview = gameObject.AddComponent<IntensifyPanelView>();
        IntensifyPanelview.Init();
    }
}
