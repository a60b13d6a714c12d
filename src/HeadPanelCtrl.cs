using UnityEngine;
using UnityEngine.UI;

public class HeadPanelCtrl : MonoBehaviour
{
    public HeadPanelManager HeadPanelmanager;
    public void Init()
    {
        HeadPanelmanager = gameObject.GetComponent<HeadPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Refresh()
    {
        throw new System.NotImplementedException();
    }
}
