/*
 * Caches the mailbox panel's controls and loads the MailItem template. It sets the tips text in
 * FindUI and the title text in EventBind, both through Tools.StrHin.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailBoxPanelView : MonoBehaviour
{
    public MailBoxPanelManager MailBoxPanelmanager;

    public Text Title;

    public GameObject MailBox;

    public GameObject Mail;

    public Button BackBtn;

    public Text Tips;


    public void Init(){
        MailBoxPanelmanager = gameObject.GetComponent<MailBoxPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();

        // MailBox holds the Bg/Mail scene node, while Mail holds the MailItem prefab.
        MailBox = transform.Find("Bg/Mail").gameObject;

        Mail = Resources.Load("MailItem") as GameObject;

        Tips = transform.Find("Bg/Tips").GetComponent<Text>();

        Tips.text = Tools.StrHin(TipLan.z690);
    }

    public void EventBind()
    {
        // The title is set here rather than in FindUI, so it needs FindUI to have run first, which
        // Init ensures.
        Title.text= Tools.StrHin(TipLan.z65);
        BackBtn.onClick.AddListener(MailBoxPanelmanager.MailBoxPanelctrl.Back);
    }



}
