/*
 * Sets up the build panel by adding its controller and view to this GameObject and initializing
 * each, controller first.
 */
using UnityEngine;
//建造界面
public class BuildPanelManager : MonoBehaviour
{
    public BuildPanelCtrl BuildPanelctrl;
    public BuildPanelView BuildPanelview;
    /// <summary>
    /// Repeated calls add further component pairs.
    /// </summary>
    public void Init()
    {
        BuildPanelctrl = gameObject.AddComponent<BuildPanelCtrl>();
        BuildPanelctrl.Init();
        BuildPanelview = gameObject.AddComponent<BuildPanelView>();
        BuildPanelview.Init();
    }
}
