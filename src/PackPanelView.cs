/*
 * Wires up the backpack panel: Init takes the PackPanelManager on the same GameObject, FindUI
 * resolves child widgets by hierarchy path and loads the item prefab from Resources, and EventBind
 * hooks each button's click to a method on the manager's PackPanelctrl. The calls must run in that
 * order, because EventBind reads both the manager and the buttons that the first two steps fill
 * in. Calling Init again adds every listener a second time, so one click would then run its
 * handler twice.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打开背包界面
/// </summary>
///*****************视图层******************
public class PackPanelView:MonoBehaviour
{
     public PackPanelManager PackPanelmanager;
     public GameObject Content;          //pack内容
     public GameObject Grid;             //格子
     public GameObject PackPanelItem;    //item预制体
     /// <summary>
     /// Fields that FindUI never sets, such as UseBtn or PackG, keep whatever the Inspector
     /// assigned to them.
     /// </summary>
     public Button UseBtn;               //使用按钮
     public Button SplitBtn;             //拆分按钮
     public Button CancelBtn;            //取消按钮
     public Button TidyBtn;              //整理按钮
     public Button BackBtn;              //返回按钮
     public Button ShutBtn;              //关闭按钮
     public Button ShortcutA;            //快捷按钮A
     public Button ShortcutB;            //快捷按钮B
     public GameObject PetPack;          //宠物背包按钮
     public GameObject Pet_Prop;
     public GameObject PackImage;
     public Button ProB;                   //道具按钮
     public Image PackG;                   //背包界面
     public Image PetG;                    //宠物背包界面
     public Button Pa, Pb,Pc,Pd,Pe,Pf,Pm;
     public Text MaxN;
     public Text Tips;
     public Button Petb, PetAd;


    public void Init()
    {
        // GetComponent returns null if no PackPanelManager sits on this GameObject, and EventBind
        // would then throw on its first line.
        PackPanelmanager = gameObject.GetComponent<PackPanelManager>();
        FindUI();
        EventBind();
    }

    public void FindUI()
    {
        Content = transform.Find("Bg/Pack/Scroll View/Viewport/Content").gameObject;
        // Resources.Load returns null when no asset of that name exists, and the as cast also
        // gives null if the asset is not a GameObject.
        this.PackPanelItem = Resources.Load("PackPanelItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        PetPack = transform.Find("Bg/PetPack").gameObject;
        Pa = transform.Find("Bg/Pack/Pa").GetComponent<Button>();
        Pb = transform.Find("Bg/Pack/Pb").GetComponent<Button>();
        Pc = transform.Find("Bg/Pack/Pc").GetComponent<Button>();
        Pd = transform.Find("Bg/Pack/Pd").GetComponent<Button>();
        Pe = transform.Find("Bg/Pack/Pe").GetComponent<Button>();
        Pf = transform.Find("Bg/Pack/Pf").GetComponent<Button>();
        Pm = transform.Find("Bg/Pack/PMax").GetComponent<Button>();
        // Looked up under PetPack rather than this transform, so PetPack must be assigned first.
        Petb = PetPack.transform.Find("Bg/Back").GetComponent<Button>();
        PetAd = PetPack.transform.Find("Bg/Adkf").GetComponent<Button>();

        MaxN = transform.Find("Bg/Pack/MaxN").GetComponent<Text>();
        Tips = transform.Find("Bg/Pack/Tips").GetComponent<Text>();

    }

    public void EventBind()
    {
        // Each handler is bound as a delegate to the PackPanelctrl instance present now, so
        // replacing PackPanelctrl later does not redirect these buttons.
        BackBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Back);
        Pa.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pga);
        Pb.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pgb);
        Pc.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pgc);
        Pd.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pgd);
        Pe.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pge);
        Pf.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pgf);
        Pm.onClick.AddListener(PackPanelmanager.PackPanelctrl.Pgm);
        Petb.onClick.AddListener(PackPanelmanager.PackPanelctrl.Petmb);
        PetAd.onClick.AddListener(PackPanelmanager.PackPanelctrl.Adkf);


    }
}
