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
    public void Over()
    {
        throw new System.NotImplementedException();
    }
}
