using UnityEngine;
using UnityEngine.UI;

public class GatherPanelCtrl : MonoBehaviour
{
    public GatherPanelManager GatherPanelmanager;
    public void Init()
    {
        GatherPanelmanager = gameObject.GetComponent<GatherPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Refresh(int str)
    {
        throw new System.NotImplementedException();
    }
}
