/*
 * Caches the Jie panel's back button and six text labels, and binds the back button to the
 * manager's controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiePanelView : MonoBehaviour
{
    public JiePanelManager JiePanelmanager;

    public Button BackBtn;

    public Text ATips;

    public Text BTips;

    public Text CTips;

    public Text DTips;

    public Text Tips;

    public Text MTips;



    public void Init(){
        JiePanelmanager = gameObject.GetComponent<JiePanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();

        ATips = transform.Find("Bg/ATips").GetComponent<Text>();

        BTips = transform.Find("Bg/BTips").GetComponent<Text>();

        CTips = transform.Find("Bg/CTips").GetComponent<Text>();

        DTips = transform.Find("Bg/DTips").GetComponent<Text>();

        // Tips reads Bg/Image/Bt and MTips reads Bg/Text, so these two field names do not match
        // their node names.
        Tips = transform.Find("Bg/Image/Bt").GetComponent<Text>();

        MTips = transform.Find("Bg/Text").GetComponent<Text>();
    }

    public void EventBind()
    {
        BackBtn.onClick.AddListener(JiePanelmanager.JiePanelctrl.Back);
    }



}
