/*
 * Rebuilds the mailbox list from playerdata.maildata. Old entries are destroyed, then one Mail
 * prefab is cloned per mail into the MailBox container. Each clone gets a title, a state label,
 * and the mail's Id, state and orderNum on its MailItem component. An empty list shows Tips
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailBoxPanelCtrl : MonoBehaviour
{
    public MailBoxPanelManager MailBoxPanelmanager;

    /// <summary>
    /// Optional object that receives the "send" animator trigger when the panel closes; it is
    /// cleared after use.
    /// </summary>
    public GameObject go;

    public void Init()
    {
        MailBoxPanelmanager = gameObject.GetComponent<MailBoxPanelManager>();
    }
    public void Back()
    {
        if (go != null)
        {
            go.transform.GetComponent<Animator>().SetTrigger("send");
            go = null;
        }
        this.gameObject.SetActive(false);
    }

    private void Expurgate()
    {
        // Unity defers Destroy to the end of the frame, so childCount stays the same while this
        // loop runs and every child is reached.
        for (int i = 0; i < MailBoxPanelmanager.MailBoxPanelview.MailBox.transform.childCount; i++)
        {
            Destroy(MailBoxPanelmanager.MailBoxPanelview.MailBox.transform.GetChild(i).gameObject);
        }
    }

    public void Refresh()
    {
        Expurgate();
        if (UiManager._Instance.playerdata.maildata.Count == 0)
        {
            MailBoxPanelmanager.MailBoxPanelview.Tips.gameObject.SetActive(true);
            return;
        }
        MailBoxPanelmanager.MailBoxPanelview.Tips.gameObject.SetActive(false);
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            GameObject test = GameObject.Instantiate(MailBoxPanelmanager.MailBoxPanelview.Mail, MailBoxPanelmanager.MailBoxPanelview.MailBox.transform);
            test.transform.Find("Title").GetComponent<Text>().text = Tools.StrHin(621);
            // States 0 and 1 get their own labels; every other value, such as the 2 and 3 set by
            // MailPanelCtrl, shares text 624.
            if (UiManager._Instance.playerdata.maildata[i].state == 0)
            {
                test.transform.Find("State").GetComponent<Text>().text = Tools.StrHin(622);
            }
            else if (UiManager._Instance.playerdata.maildata[i].state == 1)
            {
                test.transform.Find("State").GetComponent<Text>().text = Tools.StrHin(623);
            }
            else
            {
                test.transform.Find("State").GetComponent<Text>().text = Tools.StrHin(624);
            }

            // These three values identify the mail when the entry is used later.
            test.transform.GetComponent<MailItem>().Id = UiManager._Instance.playerdata.maildata[i].Id;
            test.transform.GetComponent<MailItem>().State = UiManager._Instance.playerdata.maildata[i].state;
            test.transform.GetComponent<MailItem>().orderNum = UiManager._Instance.playerdata.maildata[i].orderNum;
        }
    }
}
