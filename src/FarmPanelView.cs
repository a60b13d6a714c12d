/*
 * Caches the farm panel's back and make buttons, title, artifact image, count text and four
 * matching slots (CaiA to CaiD), then binds both buttons to the manager's controller. Init fetches
 * the manager first, then runs FindUI, then EventBind, which depends on both.
 */
using UnityEngine;
using UnityEngine.UI;

public class FarmPanelView : MonoBehaviour
{
    public FarmPanelManager FarmPanelmanager;

    public Button BackBtn;

    public Text Title;

    public Button MakeBtn;

    public Image Artifact;

    public Text Ep;

    public GameObject CaiA;
    public GameObject CaiB;
    public GameObject CaiC;
    public GameObject CaiD;

    public Text Aname;
    public Text Bname;
    public Text Cname;
    public Text Dname;

    public Image Aicon;
    public Image Bicon;
    public Image Cicon;
    public Image Dicon;

    public Text Anum;
    public Text Bnum;
    public Text Cnum;
    public Text Dnum;

    public Text Num;






    public void Init(){
        FarmPanelmanager = gameObject.GetComponent<FarmPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        MakeBtn = transform.Find("Bg/MakeBtn").GetComponent<Button>();
        // Ep is the text inside MakeBtn, so MakeBtn must be found first.
        Ep = MakeBtn.transform.Find("Ep").GetComponent<Text>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();

        Artifact = transform.Find("Bg/Artifact").GetComponent<Image>();

        // All four slot blocks follow one pattern. Each finds its root under Bg, then the Icon,
        // Name and Num children relative to that root. A fifth slot would need the same four
        // lookups and its own fields.
        CaiA = transform.Find("Bg/CaiA").gameObject;
        Aicon = CaiA.transform.Find("Icon").GetComponent<Image>();
        Aname = CaiA.transform.Find("Name").GetComponent<Text>();
        Anum=CaiA.transform.Find("Num").GetComponent<Text>();

        CaiB = transform.Find("Bg/CaiB").gameObject;
        Bicon = CaiB.transform.Find("Icon").GetComponent<Image>();
        Bname = CaiB.transform.Find("Name").GetComponent<Text>();
        Bnum = CaiB.transform.Find("Num").GetComponent<Text>();

        CaiC = transform.Find("Bg/CaiC").gameObject;
        Cicon = CaiC.transform.Find("Icon").GetComponent<Image>();
        Cname = CaiC.transform.Find("Name").GetComponent<Text>();
        Cnum = CaiC.transform.Find("Num").GetComponent<Text>();

        CaiD = transform.Find("Bg/CaiD").gameObject;
        Dicon = CaiD.transform.Find("Icon").GetComponent<Image>();
        Dname = CaiD.transform.Find("Name").GetComponent<Text>();
        Dnum = CaiD.transform.Find("Num").GetComponent<Text>();

        // This Num sits directly under Bg and is separate from the per-slot Num texts.
        Num = transform.Find("Bg/Num").GetComponent<Text>();
    }

    public void EventBind()
    {
        // The listeners bind to the controller the manager holds when this runs, so the controller
        // must exist before Init.
        BackBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.Back);
        MakeBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.Make);
    }



}
