/*
 * A mail list entry. Clicking it while State is 0 marks the stored mail with the same orderNum as
 * state 1, sets the entry's State and label to match, and then opens the mail panel with Id, State
 * and orderNum before calling Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class MailItem : MonoBehaviour
{
    public int Id;
    public int State;
    public int orderNum;
    private Button OBJ;
    // Start is called before the first frame update
    void Start()
    {
        OBJ = gameObject.GetComponent<Button>();
        OBJ.onClick.AddListener(OnChink);
    }

    private void OnChink()
    {
        if (State==0)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
            {
                // orderNum, not Id, identifies the stored mail record; only the first match is
                // changed.
                if (UiManager._Instance.playerdata.maildata[i].orderNum == orderNum)
                {
                    UiManager._Instance.playerdata.maildata[i].state = 1;
                    State = 1;
                    break;
                }
            }
            // The label is updated even when no stored mail matched orderNum.
            transform.Find("State").GetComponent<Text>().text = Tools.StrHin(623);
        }
        
        UiManager._Instance.InitMailPanel();
        UiManager._Instance.MailPanelManager.MailPanelctrl.Id = Id;
        UiManager._Instance.MailPanelManager.MailPanelctrl.State = State;
        UiManager._Instance.MailPanelManager.MailPanelctrl.orderNum = orderNum;
        UiManager._Instance.MailPanelManager.MailPanelctrl.Refresh();
    }
}
