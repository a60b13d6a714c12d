/*
 * Finds a back button, two action buttons, a main image with its name text, five further images
 * and the label of the NiuDan button, then binds the three buttons to NiuPanelctrl's Back, NiuD
 * and ADan. No image or text is filled here; the fields are public for other code.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 策划移交所要界面
/// </summary>
public class NiuPanelView : MonoBehaviour
{
    //============控制器============
    public NiuPanelManager NiuPanelmanager;
    //============UI界面===========
    public Button BackBtn;
    public Button NiuD;
    public Button ADan;
    public Image Prop;
    public Text PropN;
    public Image PropA;
    public Image PropB;
    public Image PropC;
    public Image PropD;
    public Image PropE;
    public Text Name;
    //============Unity中Api生命周期===========
    public void Init()
    {
        NiuPanelmanager = this.gameObject.GetComponent<NiuPanelManager>();
        FindUI();
        EventBind();
    }
    public void FindUI()
    {
        BackBtn=transform.Find("Bg/BackBtn").GetComponent<Button>();
        NiuD=transform.Find("Bg/NiuDan").GetComponent<Button>();
        ADan=transform.Find("Bg/ADan").GetComponent<Button>();
        // Prop and Name share the parent "Bg/Image"; each of the five images below is a child
        // named "Image" under its own parent, "Bg/ImageA" through "Bg/ImageE".
        Prop = transform.Find("Bg/Image/Image").GetComponent<Image>();
        PropA = transform.Find("Bg/ImageA/Image").GetComponent<Image>();
        PropB = transform.Find("Bg/ImageB/Image").GetComponent<Image>();
        PropC = transform.Find("Bg/ImageC/Image").GetComponent<Image>();
        PropD = transform.Find("Bg/ImageD/Image").GetComponent<Image>();
        PropE = transform.Find("Bg/ImageE/Image").GetComponent<Image>();
        // PropN is the label inside the NiuDan button found above.
        PropN= transform.Find("Bg/NiuDan/Text").GetComponent<Text>();
        Name = transform.Find("Bg/Image/Text").GetComponent<Text>();
    }
    public void EventBind()
    {
        BackBtn.onClick.AddListener(NiuPanelmanager.NiuPanelctrl.Back);
        NiuD.onClick.AddListener(NiuPanelmanager.NiuPanelctrl.NiuD);
        ADan.onClick.AddListener(NiuPanelmanager.NiuPanelctrl.ADan);
    }
}
