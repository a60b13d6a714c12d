using UnityEngine;
using UnityEngine.UI;

public class MatrixPanelCtrl : MonoBehaviour
{
    public MatrixPanelManager MatrixPanelmanager;
    public void Init()
    {
        MatrixPanelmanager = gameObject.GetComponent<MatrixPanelManager>();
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
