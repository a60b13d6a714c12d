/*
 * Lists every row of DataManager's matrix table as a MatrixItem entry under the view's Content.
 * Back only hides the panel.
 */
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
    /// <summary>
    /// 刷新传送点：one MatrixItem per matrix row, holding the row's Id (ID) and its position (str).
    /// </summary>
    public void Refresh()
    {
        // Destroy takes effect at the end of the frame, so childCount holds steady and every old
        // entry is removed before the new ones are added.
        for (int i = 0; i < MatrixPanelmanager.MatrixPanelview.Content.transform.childCount; i++)
        {
            Destroy(MatrixPanelmanager.MatrixPanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            GameObject go = Instantiate(MatrixPanelmanager.MatrixPanelview.MatrixItem, MatrixPanelmanager.MatrixPanelview.Content.transform);
            go.GetComponent<MatrixItem>().ID = DataManager._Instance.matrix[i].Id;
            // str gets the row's index in matrix, not its Id.
            go.GetComponent<MatrixItem>().str = i;
        }
    }
}
