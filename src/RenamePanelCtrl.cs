/*
 * Renames the current save for 100 gold. The new name is written both to the AcctonData entry
 * whose Id equals AcctonDataId and to PlayerName, and then the account description and main panels
 * are refreshed.
 */
using UnityEngine;

public class RenamePanelCtrl : MonoBehaviour
{
    public RenamePanelManager RenamePanelmanager;

    public void Init()
    {
        RenamePanelmanager = gameObject.GetComponent<RenamePanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Confirm()
    {
        if (RenamePanelmanager.RenamePanelview.NameInputField.text == "")
        {
            Tools.HinPanel(Tools.StrHin(660));//名字不能为空
            return;
        }

        // The balance check runs before any change, so gold never drops below 0 here.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < 100)
        {
            Tools.HinPanel(Tools.StrHin(536));
            return;
        }

        // Only the first entry with the current AcctonDataId is renamed; if none matches,
        // PlayerName and gold still change.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                DataManager._Instance.Curret.AcctonData[i].DaName = RenamePanelmanager.RenamePanelview.NameInputField.text;
                break;
            }
        }
        UiManager._Instance.playerdata.AcctonArchive[0].PlayerName = RenamePanelmanager.RenamePanelview.NameInputField.text;
        UiManager._Instance.playerdata.AcctonArchive[0].Gold = UiManager._Instance.playerdata.AcctonArchive[0].Gold - 100;
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Back();
    }
}
