/*
 * Fills a talent panel with the stats of the selected talent's current level in the A/B tips and
 * of its next level in the C/D tips, taken from DataManager's study table.
 */
using UnityEngine;

public class JiePanelCtrl : MonoBehaviour
{
    public JiePanelManager JiePanelmanager;

    /// <summary>
    /// Level of the last talent shown, never above 19 after Refresh.
    /// </summary>
    public int Str;
    public void Init()
    {
        JiePanelmanager = gameObject.GetComponent<JiePanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }


    public void Refresh(int str)
    {
        JiePanelmanager.JiePanelview.ATips.text = "";
        JiePanelmanager.JiePanelview.BTips.text = "";
        JiePanelmanager.JiePanelview.CTips.text = "";
        JiePanelmanager.JiePanelview.DTips.text = "";
        // str indexes playerdata.Talentdata. The level read there selects study rows, so study[Str
        // - 1] is the current level and study[Str] the next; for example, level 5 uses rows 4 and
        // 5.
        Str = UiManager._Instance.playerdata.Talentdata[str].Lv;
        // Level 1 shows no current-level stats; A and B both get the same language[46] text.
        if (Str == 1)
        {
            JiePanelmanager.JiePanelview.ATips.text = DataManager._Instance.language[46].StrShow;
            JiePanelmanager.JiePanelview.BTips.text = DataManager._Instance.language[46].StrShow;
        }
        else
        {
            JiePanelmanager.JiePanelview.ATips.text = DataManager._Instance.language[5].StrShow + DataManager._Instance.study[Str-1].Ep.ToString()+"%";
            JiePanelmanager.JiePanelview.BTips.text = DataManager._Instance.language[6].StrShow + DataManager._Instance.study[Str - 1].MinExp.ToString() + " ~ " + DataManager._Instance.study[Str - 1].MaxExp.ToString();
        }

        // From level 19 upward no next level is shown, so MTips replaces Tips and C/D stay blank.
        // Str is clamped only after A/B have used the unclamped level.
        if (Str >= 19)
        {
            Str = 19;
            JiePanelmanager.JiePanelview.MTips.gameObject.SetActive(true);
            JiePanelmanager.JiePanelview.Tips.gameObject.SetActive(false);
        }
        else
        {
            JiePanelmanager.JiePanelview.CTips.text = DataManager._Instance.language[5].StrShow + DataManager._Instance.study[Str].Ep.ToString() + "%";
            JiePanelmanager.JiePanelview.DTips.text = DataManager._Instance.language[6].StrShow + DataManager._Instance.study[Str].MinExp.ToString() + " ~ " + DataManager._Instance.study[Str].MaxExp.ToString();
            JiePanelmanager.JiePanelview.Tips.gameObject.SetActive(true);
            JiePanelmanager.JiePanelview.MTips.gameObject.SetActive(false);
        }
    }
}
