/*
 * Reads an Id and a quantity from two input fields and passes them to Tools.PlayerGatherTWO after
 * rejecting empty fields and quantities below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhiteToPanelCtrl : MonoBehaviour
{

    public WhiteToPanelManager WhiteToPanelmanager;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        WhiteToPanelmanager = base.gameObject.GetComponent<WhiteToPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }

    public void EnterBtn()
    {
        if(WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text=="")
        {
            Debug.Log("Id不能为空");
            return;
        }
        if (WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text == "")
        {
            Debug.Log("数量不能为空");
            return;
        }
        // int.Parse throws FormatException on non-numeric text; the checks above catch only empty
        // input.
        if (int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text)<1)
        {
            Debug.Log("数量不能小于1");
            return;
        }
        Tools.PlayerGatherTWO(int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text), int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text));
    }
}
