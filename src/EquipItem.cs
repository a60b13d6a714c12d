/*
 * Shows one equipment entry's star icons from its Lv and, on a click, passes its id, Lv and type
 * to the equipment panel. Start wires the click and draws the stars once, so a later change to Lv
 * shows only when StarShow is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipItem : MonoBehaviour
{
    public Button end;
    public int id;
    public int str;
    public int type;
    public int sta;
    public int Lv;
    public int Tip;
    public int bookid;
    // Start is called before the first frame update
    void Start()
    {
        end = gameObject.GetComponent<Button>();
        end.onClick.AddListener(OnChick);
        StarShow();
    }
    /// <summary>
    /// Uses three star images, A, B and C. Levels come in groups of three: Lv 2 to 4 use icons 4
    /// and 3, 5 to 7 use 5 and 4, and so on up to 17 to 19 with 9 and 8. Within a group, the higher
    /// icon fills A, then A and B, then all three; the rest get the lower icon.
    /// </summary>
    public void StarShow() {
        // At Lv 1 or below, the stars are not activated or changed, so they keep whatever state
        // they already have.
        if (Lv <= 1)
        {
            return;
        }
        // Above Lv 19, the stars are activated but none of the branches below match, so their
        // sprites are not changed.
        gameObject.transform.Find("StarA").gameObject.SetActive(true);
        gameObject.transform.Find("StarB").gameObject.SetActive(true);
        gameObject.transform.Find("StarC").gameObject.SetActive(true);
        GameObject A = gameObject.transform.Find("StarA").gameObject;
        GameObject B = gameObject.transform.Find("StarB").gameObject;
        GameObject C = gameObject.transform.Find("StarC").gameObject;
        // Worked example: Lv 5 gives A icon 5 and B and C icon 4; Lv 6 gives A and B icon 5 and C
        // icon 4; Lv 7 gives icon 5 to all three.
        if (Lv==2)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(4);
            B.GetComponent<Image>().sprite = Tools.ToIcon(3);
            C.GetComponent<Image>().sprite = B.GetComponent<Image>().sprite;
        }
        else if (Lv == 3)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(4);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = Tools.ToIcon(3);
        }
        else if (Lv == 4)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(4);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
        }
        else if (Lv == 5)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(5);
            B.GetComponent<Image>().sprite = Tools.ToIcon(4);
            C.GetComponent<Image>().sprite = B.GetComponent<Image>().sprite;
        }
        else if (Lv == 6)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(5);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = Tools.ToIcon(4);
        }
        else if (Lv == 7)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(5);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
        }
        else if (Lv == 8)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(6);
            B.GetComponent<Image>().sprite = Tools.ToIcon(5);
            C.GetComponent<Image>().sprite = B.GetComponent<Image>().sprite;
        }
        else if (Lv == 9)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(6);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = Tools.ToIcon(5);
        }
        else if (Lv == 10)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(6);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
        }
        else if (Lv == 11)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(7);
            B.GetComponent<Image>().sprite = Tools.ToIcon(6);
            C.GetComponent<Image>().sprite = B.GetComponent<Image>().sprite;
        }
        else if (Lv == 12)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(7);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = Tools.ToIcon(6);
        }
        else if (Lv == 13)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(7);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
        }
        else if (Lv == 14)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(8);
            B.GetComponent<Image>().sprite = Tools.ToIcon(7);
            C.GetComponent<Image>().sprite = B.GetComponent<Image>().sprite;
        }
        else if (Lv == 15)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(8);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = Tools.ToIcon(7);
        }
        else if (Lv == 16)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(8);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
        }
        else if (Lv == 17)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(9);
            B.GetComponent<Image>().sprite = Tools.ToIcon(8);
            C.GetComponent<Image>().sprite = B.GetComponent<Image>().sprite;
        }
        else if (Lv == 18)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(9);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = Tools.ToIcon(8);
        }
        else if (Lv == 19)
        {
            A.GetComponent<Image>().sprite = Tools.ToIcon(9);
            B.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
            C.GetComponent<Image>().sprite = A.GetComponent<Image>().sprite;
        }
    }
    /// <summary>
    /// Entries with type 1 ignore clicks. Other entries refresh the equipment panel with their id,
    /// Lv and type, then record this GameObject as the panel's current Item.
    /// </summary>
    void OnChick() {
        if (type==1)
        {
            return;
        }
        UiManager._Instance.EquipPanelManager.EquipPanelctrl.EquipRefresh(id,Lv, type);
        UiManager._Instance.EquipPanelManager.EquipPanelctrl.Item = gameObject;
    }
}
