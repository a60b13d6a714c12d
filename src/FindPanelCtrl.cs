/*
 * Drives a phone-verification form. Send requires a non-empty phone field, then relabels the Send
 * button and shows a hint. NextStep opens the new-password panel only when both the phone and the
 * code fields are filled, and otherwise only logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindPanelCtrl : MonoBehaviour
{
    public FindPanelManager FindPanelmanager;
    /// <summary>
    /// 初始化 存取
    /// </summary>
    public void Init()
    {
        FindPanelmanager = gameObject.GetComponent<FindPanelManager>();
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void Back()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    ///发送验证码
    /// </summary>
    public void Send()
    {
        // Only emptiness is checked; the format of the text is not.
        if(FindPanelmanager.FindPanelview.CellphoneInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(604));
            return;
        }
        FindPanelmanager.FindPanelview.Send.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(648);
        Tools.HinPanel(Tools.StrHin(650));
    }
    /// <summary>
    /// 下一步
    /// </summary>
    public void NextStep()
    {
        if(FindPanelmanager.FindPanelview.CellphoneInput.text != "" && FindPanelmanager.FindPanelview.VerificationCodeInput.text != "")
        {
            UiManager._Instance.InitNewPasswrodPanel();
        }
        else
        {
            Debug.Log("信息没有填完整");
        }
    }
}
