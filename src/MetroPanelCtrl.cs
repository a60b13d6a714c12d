using UnityEngine;
using UnityEngine.UI;

public class MetroPanelCtrl : MonoBehaviour
{
    public MetroPanelManager MetroPanelmanager;
    /// <summary>
    /// 轿厢：the scene's metro carriage (the Category 19 gate carrying MetroUD).
    /// </summary>
    public GameObject JC;
    public void Init()
    {
        MetroPanelmanager = gameObject.GetComponent<MetroPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 刷新站点：one MetroD per convey row (Cid, fare, the NPC the stop needs), labelled with its
    /// area name and fare; the carriage is the one in the scene now shown.
    /// </summary>
    public void Refresh()
    {
        MetroUD metro = FindObjectOfType<MetroUD>();
        for (int i = 0; i < MetroPanelmanager.MetroPanelview.Content.transform.childCount; i++)
        {
            Destroy(MetroPanelmanager.MetroPanelview.Content.transform.GetChild(i).gameObject);
        }
        // A scene with no metro gate has no stops to list.
        if (metro == null)
        {
            return;
        }
        JC = metro.gameObject;
        for (int i = 0; i < DataManager._Instance.convey.Count; i++)
        {
            MetroItem item = Instantiate(MetroPanelmanager.MetroPanelview.ZhanDian, MetroPanelmanager.MetroPanelview.Content.transform).GetComponent<MetroItem>();
            item.Cid = DataManager._Instance.convey[i].Id;
            item.Gold = DataManager._Instance.convey[i].Gold;
            item.ZdNpc = DataManager._Instance.convey[i].ZdNpc;
            item.FindUI();
            item.NameT.text = DataManager._Instance.convey[i].AreaO;
            item.GoldT.text = item.Gold.ToString();
        }
    }
}
