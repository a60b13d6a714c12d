/*
 * Binds the settings panel. Init fetches the manager, FindUI finds the buttons, the sliders and
 * the effect button's label, and EventBind attaches the controller methods. Init ends with
 * SetPanelctrl.Refresh, so Refresh runs only once every field is set and every listener is bound.
 */
using UnityEngine.UI;
using UnityEngine;
public class SetPanelView : MonoBehaviour {
    public SetPanelManager SetPanelmanager;
    public Button BackBtn;
    public Button EffBtn;
    public Button Quit;
    //game参数 
    public Slider MusicSlider;
    public Slider SoundSlider;
    public Text EffText;
    public void Init() {
        SetPanelmanager = gameObject.GetComponent<SetPanelManager>();
        FindUI();
        EventBind();
        SetPanelmanager.SetPanelctrl.Refresh();
    }
    public void FindUI() {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        MusicSlider = transform.Find("Bg/MusicSlider").GetComponent<Slider>();
        SoundSlider = transform.Find("Bg/SoundSlider").GetComponent<Slider>();
        EffBtn = transform.Find("Bg/EffBtn").GetComponent<Button>();
        // EffText is the Text child of EffBtn, so EffBtn has to be found first.
        EffText =(Text)EffBtn.transform.Find("Text").GetComponent<Text>(); 
        Quit = transform.Find("Bg/Quit").GetComponent<Button>();
    }

    public void EventBind() {
        BackBtn.onClick.AddListener(SetPanelmanager.SetPanelctrl.Back);
        // The slider's new value is dropped because MusicSlider and SoundSlider take no argument;
        // the handler learns only that the value changed.
        MusicSlider.onValueChanged.AddListener((value) => { SetPanelmanager.SetPanelctrl.MusicSlider(); });
        SoundSlider.onValueChanged.AddListener((value) => { SetPanelmanager.SetPanelctrl.SoundSlider(); });
        EffBtn.onClick.AddListener(SetPanelmanager.SetPanelctrl.SetEff);
        Quit.onClick.AddListener(SetPanelmanager.SetPanelctrl.Quit);
    }
}
