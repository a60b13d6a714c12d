/*
 * Finds the inventory panel's title, a Bo text and two buttons under Bg/Image, and binds the
 * buttons to the controller's AdBtn and BoBtn methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryPanelView : MonoBehaviour
{
    public InventoryPanelManager InventoryPanelmanager;

    public Text Title;

    public Text Tips;

    public Button BackBtn;

    public GameObject Inventory;

    public GameObject Prop;

    public Button PileBtn;

    public Text Bo;

    public Text PileNum;

    public Button AdBtn;

    public Button BoBtn;


    public void Init(){
        InventoryPanelmanager = gameObject.GetComponent<InventoryPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        // All four looked-up controls sit under Bg/Image, so moving that node breaks every lookup
        // here.
        AdBtn = transform.Find("Bg/Image/AdBtn").GetComponent<Button>();

        BoBtn = transform.Find("Bg/Image/BoBtn").GetComponent<Button>();

        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();

        Bo = transform.Find("Bg/Image/Bo").GetComponent<Text>();
    }

    public void EventBind()
    {
        // AdBtn and BoBtn here are method groups on the controller, not this view's Button fields
        // of the same names.
        AdBtn.onClick.AddListener(InventoryPanelmanager.InventoryPanelctrl.AdBtn);
        BoBtn.onClick.AddListener(InventoryPanelmanager.InventoryPanelctrl.BoBtn);
    }



}
