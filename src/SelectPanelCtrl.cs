/*
 * Fills the selection list with one item per entry in DataManager.server, showing its ServerName.
 * Each item's str is set to the ServerId.
 */
using UnityEngine;

public class SelectPanelCtrl : MonoBehaviour
{
    public SelectPanelManager SelectPanelmanager;

    public void Init()
    {
        SelectPanelmanager = gameObject.GetComponent<SelectPanelManager>();
    }

    public void Refresh()
    {
        Eliminate();
        for (int i = 0; i < DataManager._Instance.server.Count; i++)
        {
            var man = GameObject.Instantiate(SelectPanelmanager.SelectPanelview.RegisterItem, SelectPanelmanager.SelectPanelview.Content.transform);
            man.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = DataManager._Instance.server[i].ServerName;

            // The item keeps the server id, not its list position.
            man.GetComponent<ResgisterItem>().str = DataManager._Instance.server[i].ServerId;
        }

    }

    public void Eliminate()
    {
        // Destroy waits until the end of the frame, so the loop sees the same childCount
        // throughout.
        for (int i = 0; i < SelectPanelmanager.SelectPanelview.Content.transform.childCount; i++)  //销毁兄弟
        {
            Destroy(SelectPanelmanager.SelectPanelview.Content.transform.GetChild(i).gameObject);
        }
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }
}
