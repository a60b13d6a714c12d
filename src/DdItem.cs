/*
 * Spends Num of the prop at index Prop on a click and adds Bo to the first archive's Bo total,
 * once only. When the player has too few, it instead shows a hint and sends the player to a map
 * spot or a make panel, chosen by the range Prop falls in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DdItem : MonoBehaviour
{
    public int Bo;
    public int Prop;
    public int Num;
    Button OBJ;
    /// <summary>
    /// One-shot guard: it becomes false after a successful spend, and later clicks then do nothing.
    /// </summary>
    bool m = true;
    // Start is called before the first frame update
    void Start()
    {
        OBJ = gameObject.GetComponent<Button>();
        OBJ.onClick.AddListener(OnChink);
    }
    void OnChink()
    {
        if (m)
        {
            // A shortage changes no counts, and m stays true, so the click can be tried again
            // later.
            if (UiManager._Instance.playerdata.AcctonProp[Prop].Quantity < Num)
            {
                // Props below 40 show text 344 and try to move the map view; all other props show
                // text 343 instead.
                if (Prop<40)
                {
                    Tools.HinPanel(DataManager._Instance.language[344].StrShow);
                    GoMap();
                    return;
                }
                Tools.HinPanel(DataManager._Instance.language[343].StrShow);
                // Picks the make panel view by range: 40 to 59 ShowRr, 60 to 79 ShowJg, 80 to 99
                // ShowSc, 100 and up ShowDz. For example, Prop 65 opens ShowJg.
                if (Prop < 60)
                {
                    UiManager._Instance.InitMakePanel();
                    UiManager._Instance.MakePanelManager.MakePanelctrl.ShowRr();
                }
                else if (Prop<80)
                {
                    UiManager._Instance.InitMakePanel();
                    UiManager._Instance.MakePanelManager.MakePanelctrl.ShowJg();
                }
                else if (Prop < 100)
                {
                    UiManager._Instance.InitMakePanel();
                    UiManager._Instance.MakePanelManager.MakePanelctrl.ShowSc();
                }
                else
                {
                    UiManager._Instance.InitMakePanel();
                    UiManager._Instance.MakePanelManager.MakePanelctrl.ShowDz();
                }
            }
            else if (m)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId==4)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.ZyOver();
                }
                // m is cleared before the counts change, so only this click spends the props.
                m = false;
                UiManager._Instance.playerdata.AcctonProp[Prop].Quantity = UiManager._Instance.playerdata.AcctonProp[Prop].Quantity - Num;
                UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo + Bo;
                UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
                // MoveItem is enabled and initialised only after the spend, so the item starts
                // moving only after it has been used.
                gameObject.GetComponent<MoveItem>().enabled = true;
                gameObject.GetComponent<MoveItem>().Init();
            }
        }
    }
    /// <summary>
    /// Acts only for Prop below 40 when the prop's Hp differs from the stored ShortcutAGrid. It
    /// stores that Hp and uses it as an index into mapreb to move MGC, so repeated calls with the
    /// same prop do not move it again.
    /// </summary>
    void GoMap() {
        if (Prop<40 && DataManager._Instance.prop[Prop].Hp != UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = DataManager._Instance.prop[Prop].Hp;
            int Index = DataManager._Instance.prop[Prop].Hp;
            UiManager._Instance.MGC.transform.position = new Vector3(DataManager._Instance.mapreb[Index].PositionX, DataManager._Instance.mapreb[Index].PositionY, DataManager._Instance.mapreb[Index].PositionZ);
            UiManager._Instance.MainPanelManager.MainPanelctrl.ShowMn();
        }
    }
}
