using UnityEngine;
using UnityEngine.UI;

public class MakePanelCtrl : MonoBehaviour
{
    public MakePanelManager MakePanelmanager;
    public int Type;
    public void Init()
    {
        MakePanelmanager = gameObject.GetComponent<MakePanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void SelectBtn()
    {
        throw new System.NotImplementedException();
    }
    public void RefreshB()
    {
        throw new System.NotImplementedException();
    }
    public void ShowRr()
    {
        throw new System.NotImplementedException();
    }
    public void ShowJg()
    {
        throw new System.NotImplementedException();
    }
    public void ShowSc()
    {
        throw new System.NotImplementedException();
    }
    public void ShowDz()
    {
        throw new System.NotImplementedException();
    }
}
