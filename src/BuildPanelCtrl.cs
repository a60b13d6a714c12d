using UnityEngine;
using UnityEngine.UI;

public class BuildPanelCtrl : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;
    public int NowType;
    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Refresh()
    {
        throw new System.NotImplementedException();
    }
    public void RefreshTwo(int type)
    {
        throw new System.NotImplementedException();
    }
    public void BtnTrue()
    {
        throw new System.NotImplementedException();
    }
    public void BtnFalse()
    {
        throw new System.NotImplementedException();
    }
    public void ShowRe()
    {
        throw new System.NotImplementedException();
    }
}
