using UnityEngine;
using UnityEngine.UI;

public class BoxPanelCtrl : MonoBehaviour
{
    public BoxPanelManager BoxPanelmanager;
    public int str;
    public void Init()
    {
        BoxPanelmanager = gameObject.GetComponent<BoxPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
}
