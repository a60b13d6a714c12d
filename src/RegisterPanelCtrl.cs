/*
 * Handles the account entry panel. Enter logs in by the account name held in UiManager.a. If that
 * name is not in DataManager.acc, it creates the account with three data slots, ids 1 to 3, and
 * saves the whole list as JSON. Register logs in only when the typed account and password both
 * match a stored entry. Each successful path sets DataManager.Curret, opens and refreshes the
 * archive panel, and hides this panel.
 */
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;
using System;

public class RegisterPanelCtrl : MonoBehaviour
{
    public RegisterPanelManager RegisterPanelmanager;

    public void Init()
    {
        RegisterPanelmanager = gameObject.GetComponent<RegisterPanelManager>();
    }

    /// <summary>
    /// Matches on account name only; the first stored account with this name becomes current.
    /// </summary>
    public void Enter()
    {
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if(UiManager._Instance.a== DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
                UiManager._Instance.InitArchivePanel();
                UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
                gameObject.SetActive(false);
                return;
            }
        }
        // The same value is passed as both constructor arguments, and each of the three Data slots
        // gets the same StrHin(611) text.
        AcctonModel acc = new AcctonModel(UiManager._Instance.a, UiManager._Instance.a);
        for (int i = 0; i < 3; i++)
        {
            Data data = new Data(i+1,0, Tools.StrHin(611),1);
            acc.AcctonData.Add(data);
        }
        DataManager._Instance.acc.Add(acc);
        // The full account list is written out each time, so the file always holds every account,
        // including the new one.
        string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", json);
        DataManager._Instance.Curret = acc;
        UiManager._Instance.InitArchivePanel();
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
        gameObject.SetActive(false);
    }

    public void NewReg() {
        UiManager._Instance.InitNewRegPanel();
    }

    public void Find()
    {
        UiManager._Instance.InitFindPanel();
    }

    /// <summary>
    /// Sends a fixed message of type 1 through the network socket manager.
    /// </summary>
    public void SendMS()
    {
        int MsgType = 1;
        String Msg = "abcd";
        UiManager._Instance.NetworkSocketManager.Send(MsgType, Msg);
    }

    /// <summary>
    /// An empty account is reported first; the password is checked only when an account was typed.
    /// </summary>
    public void Register()
    {
        if (RegisterPanelmanager.RegisterPanelview.AccountInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(612));
            return;
        }
        else if (RegisterPanelmanager.RegisterPanelview.PasswordInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(607));
            return;
        }

        // Both fields must match the same entry; when nothing matches, the loop ends and message
        // 613 is shown.
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if (RegisterPanelmanager.RegisterPanelview.AccountInput.text == DataManager._Instance.acc[i].Account&&RegisterPanelmanager.RegisterPanelview.PasswordInput.text == DataManager._Instance.acc[i].Passwode)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
                UiManager._Instance.InitArchivePanel();
                UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
                gameObject.SetActive(false);
                return;
            }
        }
        Tools.HinPanel(Tools.StrHin(613));
    }
}
