using UnityEngine;
using UnityEngine.UI;

public class MetroPanelCtrl : MonoBehaviour
{
    public MetroPanelManager MetroPanelmanager;
    public GameObject JC;
    public void Init()
    {
        MetroPanelmanager = gameObject.GetComponent<MetroPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
}
