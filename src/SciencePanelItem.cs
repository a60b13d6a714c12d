/*
 * Equips the tool whose row index is str into the first archive's weapon, clothing, back, vehicle
 * or pet slot, depending on the tool's Type. It then refreshes the follower, shows a hint and
 * closes the science panel.
 */
using UnityEngine;
using UnityEngine.UI;

//科技界面的每一个条目的设置与显示
public class SciencePanelItem : MonoBehaviour
{
    //结束按钮
    public Button End;
    public int str;
    void Start()
    {
        End = gameObject.GetComponent<Button>();
        End.onClick.AddListener(OnChick);
    }
    /// <summary>
    /// str is used as a position in the tool list, not as an Id. A negative value, or a tool
    /// already in its slot, ends the click with no change.
    /// </summary>
    public void OnChick()
    {
        if (str >= 0)
        {
            // Types 1 to 4 map to the Weapon, Clothing, Back and Car slots. Any other Type falls
            // through to the Pet slot.
            if (DataManager._Instance.tool[str].Type == 1)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon != str)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Weapon = str;
                    Tools.PlaHZ();
                    // Cc runs one second after PlaHZ and calls MakePet. Invoke finds the method by
                    // its name string, so renaming Cc breaks this silently.
                    Invoke("Cc", 1);
                }
                else
                {
                    return;
                }
            }
            else if (DataManager._Instance.tool[str].Type == 2)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].Clothing != str)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Clothing = str;
                    Tools.PlaHZ();
                    Invoke("Cc", 1);
                }
                else
                {
                    return;
                }
            }
            else if (DataManager._Instance.tool[str].Type == 3)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].Back != str)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Back = str;
                    Tools.PlaHZ();
                    Invoke("Cc", 1);
                }
                else
                {
                    return;
                }
            }
            else if (DataManager._Instance.tool[str].Type == 4)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].Car != str)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Car = str;
                    Tools.PlaHZ();
                    Invoke("Cc", 1);
                }
                else
                {
                    return;
                }
            }
            else if (UiManager._Instance.playerdata.AcctonArchive[0].Pet != str)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Pet = str;
                Tools.MakePet();
            }
            else
            {
                return;
            }
            // Reached only after a slot actually changed, because every unchanged case returns
            // earlier.
            UiManager._Instance.Mnpc.transform.GetComponent<MrNpc>().Xun();
            Tools.HinPanel(DataManager._Instance.language[4].StrShow);
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.Back();
        }
        else
        {
            return;
        }
    }
    private void Cc()
    {
        Tools.MakePet();
    }
}
