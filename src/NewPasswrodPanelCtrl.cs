/*
 * Sets a new password on an existing account. It checks the two password fields first. It then
 * finds the account whose name matches the phone number typed on the Find panel and stores the
 * password there.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewPasswrodPanelCtrl : MonoBehaviour
{
    public NewPasswrodPanelManager NewPasswrodPanelmanager;
    public void Init()
    {
        NewPasswrodPanelmanager = gameObject.GetComponent<NewPasswrodPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Gives the account typed on the Find panel the new password, once typed twice alike, and
    /// saves every account.
    /// </summary>
    public void Enter()
    {
        // An empty password is rejected first, so a blank pair never reaches the match check.
        if (NewPasswrodPanelmanager.NewPasswrodPanelview.NewPasswordInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(607));
            return;
        }
        else if (NewPasswrodPanelmanager.NewPasswrodPanelview.NewPasswordInput.text != NewPasswrodPanelmanager.NewPasswrodPanelview.EnterPasswordInput.text)
        {
            Tools.HinPanel(Tools.StrHin(608));
            return;
        }
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            // The first account whose Account text equals the Find panel's phone field takes the
            // password, and later duplicates are left alone.
            if (UiManager._Instance.FindPanelManager.FindPanelview.CellphoneInput.text == DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.acc[i].Passwode = NewPasswrodPanelmanager.NewPasswrodPanelview.NewPasswordInput.text;
                Tools.UpdateAccount(DataManager._Instance.acc[i]);
                Back();
                return;
            }
        }
        // Only reached when no account matches that phone text.
        Tools.HinPanel(Tools.StrHin(613));
    }
}
