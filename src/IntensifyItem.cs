/*
 * A clickable entry in the upgrade list. On click, it finds the player's owned item whose Id
 * matches, in the collection chosen by str. It then finds the improve table row with the same
 * type, equipment id and the item's current level. That row's Rate decides the panel view: a
 * positive Rate shows the Strong view and calls PresentRefresh, otherwise the lvMax view is shown
 * and StrongShow is called. If no owned item or no table row matches, the click changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class IntensifyItem : MonoBehaviour
{
    /// <summary>
    /// Start fills this from the same GameObject, so any value assigned in the inspector is
    /// replaced.
    /// </summary>
    public Button end;
    public int Icon;
    /// <summary>
    /// str picks the collection: 1 reads AcctonWeapon, 2 reads AcctonSuit, and any other value
    /// reads AcctonBack. It is also matched against the table row's Type.
    /// </summary>
    public int str;
    public int Id;
    /// <summary>
    /// lv is only passed on to the panel; the table lookup uses the owned item's own Lv instead.
    /// </summary>
    public int lv;
    // Start is called before the first frame update
    void Start()
    {
        end = gameObject.GetComponent<Button>();
        end.onClick.AddListener(OnChick);
    }
    private void OnChick()
    {
        // The three branches differ only in which player list they search.
        if (str == 1)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == Id)
                {
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)
                    {
                        // A row must match all three keys. For example, with str 1, Id 5 and an
                        // owned level of 3, the first row with Type 1, EqId 5 and Lv 3 is used.
                        if (DataManager._Instance.improve[j].Type == str && DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonWeapon[i].Id && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonWeapon[i].Lv)
                        {
                            // A Rate of zero or below selects the lvMax view rather than the
                            // upgrade view.
                            if (DataManager._Instance.improve[j].Rate > 0)
                            {
                                // Hiding OptionalEquip and lvMax before showing Strong leaves only
                                // one of the three views active.
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive(true);
                                // PresentRefresh takes Id before lv, while StrongShow below takes
                                // lv before Id, so the argument orders must not be swapped.
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.PresentRefresh(str, Id, lv, Icon);
                            }
                            else
                            {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive(true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.StrongShow(str, lv, Id, Icon);
                            }
                            // Returning on the first matching row means later duplicate rows or
                            // duplicate owned entries are never reached.
                            return;
                        }
                    }
                }
            }
        }
        else if (str == 2)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonSuit[i].Id == Id)
                {
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)
                    {
                        // Same three-key match as the first branch, keyed on the AcctonSuit
                        // entry's level.
                        if (DataManager._Instance.improve[j].Type == str && DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonSuit[i].Id && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonSuit[i].Lv)
                        {
                            if (DataManager._Instance.improve[j].Rate > 0)
                            {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive(true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.PresentRefresh(str, Id, lv, Icon);
                            }
                            else
                            {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive(true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.StrongShow(str, lv, Id, Icon);
                            }
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            // Any str other than 1 or 2, including 0, falls through to this branch. Only rows
            // whose Type equals that same value can match.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonBack[i].Id == Id)
                {
                    for (int j = 0; j < DataManager._Instance.improve.Count; j++)
                    {
                        if (DataManager._Instance.improve[j].Type == str && DataManager._Instance.improve[j].EqId == UiManager._Instance.playerdata.AcctonBack[i].Id && DataManager._Instance.improve[j].Lv == UiManager._Instance.playerdata.AcctonBack[i].Lv)
                        {
                            if (DataManager._Instance.improve[j].Rate > 0)
                            {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive(true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.PresentRefresh(str, Id, lv, Icon);
                            }
                            else
                            {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive(false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive(true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.StrongShow(str, lv, Id, Icon);
                            }
                            // Ends the click after the first match, as in the other branches.
                            return;
                        }
                    }
                }
            }
        }

    }
}
