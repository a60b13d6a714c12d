using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The crafting menu: four tabs (PR, JG, SC, DZ), each listing the makegroup rows whose Type is the
/// tab's number (1 to 4) as MakeItem entries. Type holds the tab shown.
/// </summary>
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
        // Frees the workshop that opened the panel, as the other workshop panels do.
        UiManager._Instance.OptForObject = null;
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the tab that Type names; 0 and 1 are the first tab.
    /// </summary>
    public void SelectBtn()
    {
        if (Type == 2)
        {
            ShowJg();
        }
        else if (Type == 3)
        {
            ShowSc();
        }
        else if (Type == 4)
        {
            ShowDz();
        }
        else
        {
            ShowRr();
        }
    }
    /// <summary>
    /// Lists the shown tab again, with the amounts held now (after the Farm panel made something).
    /// </summary>
    public void RefreshB()
    {
        SelectBtn();
    }
    public void ShowRr()
    {
        Show(1);
    }
    public void ShowJg()
    {
        Show(2);
    }
    public void ShowSc()
    {
        Show(3);
    }
    public void ShowDz()
    {
        Show(4);
    }
    /// <summary>
    /// One MakeItem per recipe of the tab: its output's icon, name and the amount held. The item's
    /// id is the recipe's position in makegroup, which MakeItem hands to the Farm panel.
    /// </summary>
    void Show(int type)
    {
        Type = type;
        // Destroy is deferred, so every old entry is still counted by this loop.
        for (int i = 0; i < MakePanelmanager.MakePanelview.Content.transform.childCount; i++)
        {
            Destroy(MakePanelmanager.MakePanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.makegroup.Count; i++)
        {
            if (DataManager._Instance.makegroup[i].Type == type)
            {
                int outp = DataManager._Instance.makegroup[i].OutP;
                GameObject item = Instantiate(MakePanelmanager.MakePanelview.MakeItem, MakePanelmanager.MakePanelview.Content.transform);
                item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(DataManager._Instance.prop[outp].IconId);
                item.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.language[DataManager._Instance.prop[outp].NameTX].StrShow;
                item.transform.Find("Num").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonProp[outp].Quantity.ToString();
                item.GetComponent<MakeItem>().id = i;
            }
        }
    }
}
