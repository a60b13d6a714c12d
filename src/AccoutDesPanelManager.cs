/*
 * Builds the account description panel by adding its controller and view components to this
 * GameObject, initializing each as soon as it is added, controller before view.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityengineApplication = UnityEngine.Application;
public class AccoutDesPanelManager : MonoBehaviour
{
    public AccoutDesPanelCtrl AccoutDesPanelctrl;
    public AccoutDesPanelView AccoutDesPanelview;
    /// <summary>
    /// Each call adds a new pair of components, so calling it twice leaves two controllers and two
    /// views on the object.
    /// </summary>
    public void Init()
    {
        AccoutDesPanelctrl = gameObject.AddComponent<AccoutDesPanelCtrl>();
        AccoutDesPanelctrl.Init();
        AccoutDesPanelview = gameObject.AddComponent<AccoutDesPanelView>();
        AccoutDesPanelview.Init();
    }
}
