using UnityEngine;
using UnityEngine.UI;

public class GuidePanelCtrl : MonoBehaviour
{
    public GuidePanelManager GuidePanelmanager;
    public void Init()
    {
        GuidePanelmanager = gameObject.GetComponent<GuidePanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// The cut-scene's swipe hint is done (InterludePlayer Thing 2): the panel closes.
    /// </summary>
    public void Over()
    {
        this.gameObject.SetActive(false);
    }
}
