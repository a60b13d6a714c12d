using UnityEngine;
using UnityEngine.UI;

public class NewRegPanelCtrl : MonoBehaviour
{
    public NewRegPanelManager NewRegPanelmanager;
    public void Init()
    {
        NewRegPanelmanager = gameObject.GetComponent<NewRegPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Get()
    {
        throw new System.NotImplementedException();
    }
    public void Register()
    {
        throw new System.NotImplementedException();
    }
}
