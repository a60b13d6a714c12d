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

    /// <summary>
    /// Fills Content for the open box (PlayerArchitecture ID == str): one Grid cell per cell of the
    /// box, and in cell Num - 1 an item for each stack it stores, as Tools.PlayerGridPakc,
    /// PlayerGridPakcTwo and Grid read them.
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < BoxPanelmanager.BoxPanelview.Content.transform.childCount; i++)
        {
            Destroy(BoxPanelmanager.BoxPanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == str)
            {
                GameObject[] Cell = new GameObject[UiManager._Instance.playerdata.PlayerArchitecture[i].Grid];
                for (int g = 0; g < Cell.Length; g++)
                {
                    Cell[g] = Instantiate(BoxPanelmanager.BoxPanelview.Grid, BoxPanelmanager.BoxPanelview.Content.transform);
                }
                for (int t = 0; t < UiManager._Instance.playerdata.PlayerArchitecture[i].prop.Count; t++)
                {
                    AcctonProp prop = UiManager._Instance.playerdata.PlayerArchitecture[i].prop[t];
                    GameObject Item = Instantiate(BoxPanelmanager.BoxPanelview.PackPanelItem, Cell[prop.Num - 1].transform);
                    Item.transform.Find("Quantity").GetComponent<Text>().text = prop.Quantity.ToString();
                    Item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(prop.Id));
                    Item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(prop.Id));
                    Item.GetComponent<PackPanelItem>().str = prop.Id;
                }
                return;
            }
        }
    }
}
