/*
 * Sets up the panel shown on death. It finds two buttons and a gift list content and loads the
 * DieItem prefab. Btn and GBtn are routed to the controller's gold-payment and ad handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiePanelView : MonoBehaviour
{
    public DiePanelManager DiePanelmanager;
    public Button Btn;
    public Button GBtn;

    public Text Bo;
    public GameObject Gift;
    public GameObject DItem;

    public void Init()
    {
        DiePanelmanager = gameObject.GetComponent<DiePanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        Btn = transform.Find("Bg/Btn").GetComponent<Button>();
        GBtn = transform.Find("Bg/GBtn").GetComponent<Button>();

        // Gift is the viewport content that DieItem instances are meant to fill.
        Gift = transform.Find("Bg/Gift/Viewport/Content").gameObject;
        DItem = Resources.Load("DieItem") as GameObject;
    }

    public void EventBind()
    {
        // The pairing runs across the names: Btn goes to GoldBtn and GBtn goes to ADBtn.
        Btn.onClick.AddListener(DiePanelmanager.DiePanelctrl.GoldBtn);
        GBtn.onClick.AddListener(DiePanelmanager.DiePanelctrl.ADBtn);




    }
}
