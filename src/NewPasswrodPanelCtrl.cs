using UnityEngine;
using UnityEngine.UI;

public class NewPasswrodPanelCtrl : MonoBehaviour
{
    public NewPasswrodPanelManager NewPasswrodPanelmanager;
    public void Init()
    {
        NewPasswrodPanelmanager = gameObject.GetComponent<NewPasswrodPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Enter()
    {
        throw new System.NotImplementedException();
    }
}
