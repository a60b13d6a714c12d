using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The avatar picker: one HeadPanelItem per face row under HeadIcon; the save's Face holds the
/// chosen face's icon id (read back through Tools.PlayerAccoutIcon). Each face is named after it.
/// </summary>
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
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop.
        for (int i = 0; i < HeadPanelmanager.HeadPanelview.HeadIcon.transform.childCount; i++)
        {
            Destroy(HeadPanelmanager.HeadPanelview.HeadIcon.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.face.Count; i++)
        {
            GameObject go = Instantiate(HeadPanelmanager.HeadPanelview.HeadPanelItem, HeadPanelmanager.HeadPanelview.HeadIcon.transform);
            go.name = DataManager._Instance.face[i].IconId.ToString();
            go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.face[i].IconId);
            go.GetComponent<HeadPanelItem>().str = DataManager._Instance.face[i].IconId;
        }
    }
}
