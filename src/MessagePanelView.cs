/*
 * Finds three buttons under "Bg" and wires them to MessagePanelctrl's Back, Homeland and
 * PlayerAccout handlers. Init fetches the manager first because EventBind builds each listener
 * from its MessagePanelctrl.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 策划移交所要界面
/// </summary>
public class MessagePanelView : MonoBehaviour
{

    //============控制器============
    public MessagePanelManager MessagePanelmanager;
    //============UI界面===========
    public Button BackBtn;
    public Button HomelandBtn;
    public Button PlayerBtn;
    //============Unity中Api生命周期===========
    public void Init()
    {
        MessagePanelmanager = this.gameObject.GetComponent<MessagePanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        // A missing path makes Find return null and the GetComponent call throw, stopping Init
        // before any listener is bound.
        BackBtn=transform.Find("Bg/BackBtn").GetComponent<Button>();
        HomelandBtn= transform.Find("Bg/HomelandBtn").GetComponent<Button>();
        PlayerBtn=transform.Find("Bg/PlayerBtn").GetComponent<Button>();
    }
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MessagePanelmanager.MessagePanelctrl.Back);
        HomelandBtn.onClick.AddListener(MessagePanelmanager.MessagePanelctrl.Homeland);
        PlayerBtn.onClick.AddListener(MessagePanelmanager.MessagePanelctrl.PlayerAccout);
    }
}
