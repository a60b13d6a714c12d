using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class NewRegPanelCtrl : MonoBehaviour
{
    public NewRegPanelManager NewRegPanelmanager;
    public void Init()
    {
        NewRegPanelmanager = gameObject.GetComponent<NewRegPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 发送验证码, as FindPanelCtrl.Send: only the phone field is checked, no code is sent.
    /// </summary>
    public void Get()
    {
        if (NewRegPanelmanager.NewRegPanelview.CellphoneInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(604));
            return;
        }
        NewRegPanelmanager.NewRegPanelview.GainBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(648);
        Tools.HinPanel(Tools.StrHin(650));
    }
    /// <summary>
    /// Adds the phone number as a new account with the typed password and three empty slots, as
    /// RegisterPanelCtrl.Enter does, saves every account, and returns to the login panel.
    /// </summary>
    public void Register()
    {
        if (NewRegPanelmanager.NewRegPanelview.CellphoneInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(612));
            return;
        }
        else if (NewRegPanelmanager.NewRegPanelview.PasswordInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(607));
            return;
        }
        else if (NewRegPanelmanager.NewRegPanelview.PasswordInput.text != NewRegPanelmanager.NewRegPanelview.EnterPasswordInput.text)
        {
            Tools.HinPanel(Tools.StrHin(608));
            return;
        }
        AcctonModel acc = new AcctonModel(NewRegPanelmanager.NewRegPanelview.CellphoneInput.text, NewRegPanelmanager.NewRegPanelview.PasswordInput.text);
        for (int i = 0; i < 3; i++)
        {
            Data data = new Data(i + 1, 0, Tools.StrHin(611), 1);
            acc.AcctonData.Add(data);
        }
        DataManager._Instance.acc.Add(acc);
        string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", json);
        Back();
    }
}
