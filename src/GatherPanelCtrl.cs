/*
 * Builds the wardrobe list for one kind. Refresh first clears Content, then walks the save's list
 * for that kind, looks up each entry's table row by Id with List.Find, and hands its name and icon
 * to Item, which creates one row. Back clears the rows and hides the panel. Init must run before
 * either method, since both reach the view through GatherPanelmanager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The wardrobe: the save's entries of one kind (1 clothes, 2 cars, 3 pets, 4 backs, any other
/// tools) as GatherItem rows. A row not yet owned (State other than 2, a tool at Lv 0) is locked
/// (stade 1) and shows "Lock"; the one in use shows "Image". Each row is named after its id.
/// </summary>
public class GatherPanelCtrl : MonoBehaviour
{
    public GatherPanelManager GatherPanelmanager;
    public void Init()
    {
        GatherPanelmanager = gameObject.GetComponent<GatherPanelManager>();
    }
    public void Back()
    {
        Clx();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount stays fixed during the loop.
    /// </summary>
    private void Clx()
    {
        for (int i = 0; i < GatherPanelmanager.GatherPanelview.Content.transform.childCount; i++)
        {
            Destroy(GatherPanelmanager.GatherPanelview.Content.transform.GetChild(i).gameObject);
        }
    }
    public void Refresh(int str)
    {
        // Old rows are destroyed only at frame end, so for the rest of this frame they sit under
        // Content beside the new ones.
        Clx();
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        if (str == 1)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++)
            {
                AcctonSuit a = UiManager._Instance.playerdata.AcctonSuit[i];
                // Find returns null when no suit row has this Id, and reading s.NameTX then
                // throws, so every owned Id needs a table row.
                Suit s = DataManager._Instance.suit.Find(x => x.Id == a.Id);
                // Locked and used are checked separately. An entry with State 1 whose Id equals
                // archive.Clothing shows both Lock and Image.
                Item(str, a.Id, a.State != 2, archive.Clothing == a.Id, s.NameTX, s.IconId);
            }
        }
        else if (str == 2)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonCar.Count; i++)
            {
                AcctonCar a = UiManager._Instance.playerdata.AcctonCar[i];
                Car s = DataManager._Instance.car.Find(x => x.Id == a.Id);
                Item(str, a.Id, a.State != 2, archive.Car == a.Id, s.NameTX, s.IconId);
            }
        }
        else if (str == 3)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonPet.Count; i++)
            {
                AcctonPet a = UiManager._Instance.playerdata.AcctonPet[i];
                Pet s = DataManager._Instance.pet.Find(x => x.Id == a.Id);
                Item(str, a.Id, a.State != 2, archive.Pet == a.Id, s.NameTX, s.IconId);
            }
        }
        else if (str == 4)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++)
            {
                AcctonBack a = UiManager._Instance.playerdata.AcctonBack[i];
                Back s = DataManager._Instance.back.Find(x => x.Id == a.Id);
                Item(str, a.Id, a.State != 2, archive.Back == a.Id, s.NameTX, s.IconId);
            }
        }
        else
        {
            // Every str outside 1–4, such as 0 or 5, lands here and lists tools.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonTool.Count; i++)
            {
                AcctonTool a = UiManager._Instance.playerdata.AcctonTool[i];
                Tool s = DataManager._Instance.tool.Find(x => x.Id == a.Id);
                // Tools have no State, so ownership comes from level: Lv 0 is locked and Lv 1 or
                // more is open.
                Item(str, a.Id, a.Lv == 0, archive.Tool == a.Id, s.NameTX, s.IconId);
            }
        }
    }
    void Item(int str, int id, bool locked, bool used, int name, int icon)
    {
        GameObject go = Instantiate(GatherPanelmanager.GatherPanelview.GatherItem, GatherPanelmanager.GatherPanelview.Content.transform);
        go.name = id.ToString();
        go.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(icon);
        go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(name);
        go.transform.Find("Lock").gameObject.SetActive(locked);
        go.transform.Find("Image").gameObject.SetActive(used);
        go.GetComponent<GatherPanelItem>().str = str;
        go.GetComponent<GatherPanelItem>().ID = id;
        // stade is 1 for a locked row and 0 for an open one. The row carries its kind and id, so a
        // tap can tell which entry it is.
        go.GetComponent<GatherPanelItem>().stade = locked ? 1 : 0;
    }
}
