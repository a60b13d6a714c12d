using System.Collections.Generic;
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
        UiManager._Instance.PackPanelManager.PackPanelctrl.Back();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills Content for the open box (PlayerArchitecture ID == str): one Grid cell per cell of the
    /// box, and in cell Num - 1 an item for each stack it stores, as Tools.PlayerGridPakc,
    /// PlayerGridPakcTwo and Grid read them. The pack stands open beside it, its cells (GridNumber)
    /// filled the same way from AcctonProp, as Tools.Pack reads them.
    /// </summary>
    public void Refresh()
    {
        UiManager._Instance.InitPackPanel();
        Cells(UiManager._Instance.PackPanelManager.PackPanelview.Content, UiManager._Instance.playerdata.AcctonArchive[0].GridNumber, UiManager._Instance.playerdata.AcctonProp);
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerArchitecture[i].ID == str)
            {
                Cells(BoxPanelmanager.BoxPanelview.Content, UiManager._Instance.playerdata.PlayerArchitecture[i].Grid, UiManager._Instance.playerdata.PlayerArchitecture[i].prop);
                return;
            }
        }
    }

    /// <summary>
    /// Count Grid cells under Content, and an item in cell Num - 1 for each stack; a pack row held
    /// by its place in the list (Num 0) has no cell.
    /// </summary>
    void Cells(GameObject Content, int Count, List<AcctonProp> props)
    {
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
        GameObject[] Cell = new GameObject[Count];
        for (int g = 0; g < Cell.Length; g++)
        {
            Cell[g] = Instantiate(BoxPanelmanager.BoxPanelview.Grid, Content.transform);
        }
        for (int t = 0; t < props.Count; t++)
        {
            AcctonProp prop = props[t];
            if (prop.Num < 1)
            {
                continue;
            }
            GameObject Item = Instantiate(BoxPanelmanager.BoxPanelview.PackPanelItem, Cell[prop.Num - 1].transform);
            Item.transform.Find("Quantity").GetComponent<Text>().text = prop.Quantity.ToString();
            Item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(prop.Id));
            Item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(prop.Id));
            Item.GetComponent<PackPanelItem>().str = prop.Id;
        }
    }

    /// <summary>
    /// A tap on a stack in a cell: from the pack into the box's first free cell (Tools.Grid,
    /// PlayerGridPakc), or from the box into the pack's (Tools.Pack, PlayerGridPakcTwo); with no
    /// free cell, the full-pack hint and nothing moves. False for an item in no cell of either.
    /// </summary>
    public bool Move(Transform Item)
    {
        Transform Pack = UiManager._Instance.PackPanelManager.PackPanelview.Content.transform;
        Transform Box = BoxPanelmanager.BoxPanelview.Content.transform;
        Transform Cell = Item.parent;
        if (Cell.parent != Pack && Cell.parent != Box)
        {
            return false;
        }
        bool In = Cell.parent == Pack;
        if (In ? !Tools.Grid() : !Tools.Pack())
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.PackFull();
            return true;
        }
        Transform To = In ? Box : Pack;
        int Free = 0;
        while (To.GetChild(Free).childCount > 0)
        {
            Free++;
        }
        if (In)
        {
            Tools.PlayerGridPakc(Cell.GetSiblingIndex(), Free + 1);
        }
        else
        {
            Tools.PlayerGridPakcTwo(Cell.GetSiblingIndex(), Free + 1);
        }
        Refresh();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        return true;
    }
}
