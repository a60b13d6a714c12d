/*
 * Shows and upgrades one talent's level. Refresh(ID) selects a talent by setting Sid and Lv, and
 * fills in the current and next-level values, the gold cost and two rows of star icons from
 * DataManager.study. Study pays gold for a level and ADStu grants one for free; both then call Str
 * to redraw. Level 19 is the top, and any level above 18 switches the panel to the max view. Back
 * resets Sid to -1 and Lv to 0, so both upgrade methods do nothing until Refresh runs again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 天赋升级
/// </summary>
public class StudyPanelCtrl : MonoBehaviour
{
    public StudyPanelManager StudyPanelmanager;
    /// <summary>
    /// -1 means no talent is selected; both upgrade methods return early while it is negative.
    /// </summary>
    public int Sid = -1;//ID
    /// <summary>
    /// study[Lv - 1] holds this level's row and study[Lv] the next level's, so Lv must be at least
    /// 1 while a talent is shown.
    /// </summary>
    public int Lv;//等级
    public void Init()
    {
        StudyPanelmanager = gameObject.GetComponent<StudyPanelManager>();
    }
    public void Back()
    {
        Sid = -1;
        Lv = 0;
        // Clears the selection kept on UiManager as well as the local one.
        UiManager._Instance.OptForObject = null;
        gameObject.SetActive(false);
    }
    void MakeOdID()
    {
        string odID = TalkingDataGA.GetDeviceId() + "_";
        if (odID == null)
        {
            odID = "Lorsavia+";
        }
        odID = odID + DateTime.UtcNow;
        odID = odID + "_" + UnityEngine.Random.Range(0, 99);
        UiManager._Instance.OdID = odID;
        Debug.Log(odID);
    }
    public void AdStu()
    {
        // Outside the Windows editor, this sets dreamType 7, sends a charge request and shows a
        // reward ad instead of upgrading; in the editor, ADStu is called directly.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.dreamType = 7;
            MakeOdID();
            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "Keji", (double)1, "Keji", (double)1, "Keji");
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
            UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
        }
        else
        {
            ADStu();
        }
    }
    public void ADStu()
    {
        // Lv above 18 means the talent is already at level 19.
        if(Sid < 0 || Lv > 18)
        {
            Debug.Log(Sid);
            return;
        }
        // Unlike Study, no gold is taken. The stored level is raised first and Lv is read back
        // from it, so the two stay equal.
        UiManager._Instance.playerdata.Talentdata[Sid].Lv++;
        Lv = UiManager._Instance.playerdata.Talentdata[Sid].Lv;
        Str();
    }
    public void Study()
    {
        if(Sid < 0 || Lv > 18)
        {
            Debug.Log(Sid);
            return;
        }
        // The cost comes from the current level's row, so raising level 3 uses study[2].Gold. If
        // Bo is lower, only a hint is shown and nothing changes.
        if(UiManager._Instance.playerdata.AcctonArchive[0].Bo < DataManager._Instance.study[Lv - 1].Gold)
        {
            Tools.HinPanel(DataManager._Instance.language[7].StrShow) ;
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo -= DataManager._Instance.study[Lv - 1].Gold;
            // The main panel's gold label is set here because Str updates only this panel.
            UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
            UiManager._Instance.playerdata.Talentdata[Sid].Lv++;
            Lv = UiManager._Instance.playerdata.Talentdata[Sid].Lv;
            Str();
        }
    }
    void Str()
    {
        // Eliminate clears the texts and destroys the old stars before the redraw, so the rows do
        // not keep the previous level's stars.
        Eliminate();
        // This branch is reached only after an upgrade from level 18; it shows the max view with
        // study[18]'s Ep and exp range.
        if(Lv > 18)
        {
            Lv = 19;
            StudyPanelmanager.StudyPanelview.Strong.SetActive(false);
            StudyPanelmanager.StudyPanelview.lvMax.SetActive(true);
            StudyPanelmanager.StudyPanelview.MaxSA.text = DataManager._Instance.study[Lv - 1].Ep.ToString() + "%";
            StudyPanelmanager.StudyPanelview.MaxSB.text = DataManager._Instance.study[Lv - 1].MinExp.ToString() + " ~ " + DataManager._Instance.study[Lv - 1].MaxExp.ToString();
        }
        else
        {
            // Current stars are drawn for Lv and preview stars for Lv + 1; at Lv 4, for example,
            // the rows show level 4 and level 5.
            OStarShow(Lv);
            PStarShow(Lv + 1);
            StudyPanelmanager.StudyPanelview.NumberVealue.text = Lv.ToString();
            StudyPanelmanager.StudyPanelview.Vealue.text = (Lv + 1).ToString();
            // Type 1 rows show a percentage (Ep) and other rows an exp range (MinExp ~ MaxExp),
            // each with its matching language label.
            if (DataManager._Instance.study[Lv - 1].Type == 1)
            {
                StudyPanelmanager.StudyPanelview.NowA.text = DataManager._Instance.study[Lv - 1].Ep.ToString() + "%";
                StudyPanelmanager.StudyPanelview.NexA.text = DataManager._Instance.study[Lv].Ep.ToString() + "%";
                StudyPanelmanager.StudyPanelview.Show.text = DataManager._Instance.language[5].StrShow;
            }
            else
            {
                StudyPanelmanager.StudyPanelview.NowA.text = DataManager._Instance.study[Lv - 1].MinExp.ToString() + " ~ " + DataManager._Instance.study[Lv - 1].MaxExp.ToString(); ;
                StudyPanelmanager.StudyPanelview.NexA.text = DataManager._Instance.study[Lv].MinExp.ToString() + " ~ " + DataManager._Instance.study[Lv].MaxExp.ToString(); ;
                StudyPanelmanager.StudyPanelview.Show.text = DataManager._Instance.language[6].StrShow;
            }

            StudyPanelmanager.StudyPanelview.Gold.text = DataManager._Instance.study[Lv - 1].Gold.ToString();
            // The colour is set after any deduction, so red means the player cannot afford the
            // next level with the gold now held.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < DataManager._Instance.study[Lv - 1].Gold)
            {
                StudyPanelmanager.StudyPanelview.Gold.color = Color.red;
            }
            else
            {
                StudyPanelmanager.StudyPanelview.Gold.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Must run before Study or ADStu, because it is the only method that sets Sid. It repeats
    /// Str's layout but also sets the icon and name, and switches the Strong and lvMax views
    /// explicitly.
    /// </summary>
    public void Refresh(int ID)
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        Eliminate();
        StudyPanelmanager.StudyPanelview.Icon.sprite = Tools.ToIcon(DataManager._Instance.talent[ID].Icon);
        StudyPanelmanager.StudyPanelview.Name.text = DataManager._Instance.language[DataManager._Instance.talent[ID].NameTX].StrShow;
        // Sid is assigned only in this branch, so opening a maxed talent leaves Sid as it was,
        // which is -1 after Back.
        if (UiManager._Instance.playerdata.Talentdata[ID].Lv < 19)
        {
            Sid = ID;
            Lv = UiManager._Instance.playerdata.Talentdata[ID].Lv;
            StudyPanelmanager.StudyPanelview.Strong.SetActive(true);
            StudyPanelmanager.StudyPanelview.lvMax.SetActive(false);
            OStarShow(Lv);
            PStarShow(Lv + 1);
            if (DataManager._Instance.study[Lv - 1].Type == 1)
            {
                StudyPanelmanager.StudyPanelview.NowA.text = DataManager._Instance.study[Lv - 1].Ep.ToString() + "%";
                StudyPanelmanager.StudyPanelview.NexA.text = DataManager._Instance.study[Lv].Ep.ToString() + "%";
                StudyPanelmanager.StudyPanelview.Show.text = DataManager._Instance.language[5].StrShow;
            }
            else
            {
                StudyPanelmanager.StudyPanelview.NowA.text = DataManager._Instance.study[Lv - 1].MinExp.ToString() + " ~ " + DataManager._Instance.study[Lv - 1].MaxExp.ToString();
                StudyPanelmanager.StudyPanelview.NexA.text = DataManager._Instance.study[Lv].MinExp.ToString() + " ~ " + DataManager._Instance.study[Lv].MaxExp.ToString();
                StudyPanelmanager.StudyPanelview.Show.text = DataManager._Instance.language[6].StrShow;
            }

            StudyPanelmanager.StudyPanelview.Gold.text = DataManager._Instance.study[Lv - 1].Gold.ToString();
            if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < DataManager._Instance.study[Lv - 1].Gold)
            {
                StudyPanelmanager.StudyPanelview.Gold.color = Color.red;
            }
            else
            {
                StudyPanelmanager.StudyPanelview.Gold.color = Color.white;
            }
            StudyPanelmanager.StudyPanelview.NumberVealue.text = Lv.ToString();
            StudyPanelmanager.StudyPanelview.Vealue.text = (Lv + 1).ToString();
        }
        else
        {
            // Stored levels above 19 are shown as 19, which keeps the study[18] lookup in range.
            Lv = 19;
            StudyPanelmanager.StudyPanelview.Strong.SetActive(false);
            StudyPanelmanager.StudyPanelview.lvMax.SetActive(true);
            StudyPanelmanager.StudyPanelview.MaxSA.text = DataManager._Instance.study[Lv - 1].Ep.ToString() + "%";
            StudyPanelmanager.StudyPanelview.MaxSB.text = DataManager._Instance.study[Lv - 1].MinExp.ToString() + " ~ " + DataManager._Instance.study[Lv - 1].MaxExp.ToString();
        }
    }
    /// <summary>
    /// Runs before every redraw and blanks all five value texts, whichever view (upgrade or max)
    /// comes next.
    /// </summary>
    public void Eliminate()
    {
        StudyPanelmanager.StudyPanelview.NowA.text = "";
        StudyPanelmanager.StudyPanelview.NexA.text = "";
        StudyPanelmanager.StudyPanelview.Show.text = "";
        StudyPanelmanager.StudyPanelview.MaxSA.text = "";
        StudyPanelmanager.StudyPanelview.MaxSB.text = "";
        OStarClear();
        PStarClear();
    }
    /// <summary>
    /// 实例化函数。创建星。
    /// </summary>
    /// <returns>返回创建星</returns>
    GameObject Osr() { return Instantiate(StudyPanelmanager.StudyPanelview.Xing, StudyPanelmanager.StudyPanelview.OStarContent.transform); }
    /// <summary>
    /// Same as Osr, but the copy is placed under the preview row.
    /// </summary>
    GameObject Psr() { return Instantiate(StudyPanelmanager.StudyPanelview.Xing, StudyPanelmanager.StudyPanelview.PStarContent.transform); }
    /// <summary>
    /// 人物当前星星显示
    /// </summary>
    /// <param name="strlv"></param>
    public void OStarShow(int strlv)
    {
        // Three stars are drawn for each band of three levels, using icons 3 to 9. At level 1, all
        // three keep the prefab's own sprite. At levels 2 to 4 (and 0 or below), star i gets icon
        // 4 when strlv - i > 1 and icon 3 otherwise, so level 2 gives 4, 3, 3, level 3 gives 4, 4,
        // 3 and level 4 gives 4, 4, 4.
        if (strlv == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Osr();
            }
        }
        else if (strlv <= 4)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game =  Osr();
                if(strlv - i > 1)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(3);
                }
            }
        }
        else if (strlv >= 5 && strlv <= 7)
        {
            // Each later band repeats the pattern one icon higher with the threshold raised by 3;
            // for levels 5 to 7 the threshold is 4, so level 6 gives 5, 5, 4.
            for (int i = 0; i < 3; i++)
            {
                GameObject game =  Osr();
                if(strlv - i > 4)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
            }
        }
        else if (strlv >= 8 && strlv <= 10)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Osr();
                if (strlv - i > 7)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
            }
        }
        else if (strlv >= 11 && strlv <= 13)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Osr();
                if (strlv - i > 10)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
            }
        }
        else if (strlv >= 14 && strlv <= 16)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Osr();
                if (strlv - i > 13)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
            }
        }
        else if (strlv >= 17 && strlv <= 19)
        {
            // Levels 17 to 19 use icons 9 and 8, and level 19 gives three icon-9 stars; levels
            // above 19 match no branch and draw nothing.
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Osr();
                if (strlv - i > 16)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(9);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
            }
        }
    }
    /// <summary>
    /// 预期结果星星显示
    /// </summary>
    /// <param name="strlv"></param>
    public void PStarShow(int strlv)
    {
        // Uses the same bands as OStarShow but has no level-1 case, so level 1 falls into the
        // first band and gives three icon-3 stars, since 1 - i is never above 1.
        if (strlv <= 4)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Psr();
                if (strlv - i > 1)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(3);
                }
            }
        }
        else if (strlv >= 5 && strlv <= 7)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Psr();
                if (strlv - i > 4)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(4);
                }
            }
        }
        else if (strlv >= 8 && strlv <= 10)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Psr();
                if (strlv - i > 7)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(5);
                }
            }
        }
        else if (strlv >= 11 && strlv <= 13)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Psr();
                if (strlv - i > 10)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(6);
                }
            }
        }
        else if (strlv >= 14 && strlv <= 16)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Psr();
                if (strlv - i > 13)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(7);
                }
            }
        }
        else if (strlv >= 17 && strlv <= 19)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject game = Psr();
                if (strlv - i > 16)
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(9);
                }
                else
                {
                    game.GetComponent<Image>().sprite = Tools.ToIcon(8);
                }
            }
        }
    }
    /// <summary>
    /// 人物当前星星清除
    /// </summary>
    public void OStarClear()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and every child is visited.
        for (int i = 0; i < StudyPanelmanager.StudyPanelview.OStarContent.transform.childCount; i++)
        {
            Destroy(StudyPanelmanager.StudyPanelview.OStarContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// 预期结果星星清除
    /// </summary>
    public void PStarClear()
    {
        // Uses the same deferred Destroy loop as OStarClear, here for the preview row.
        for (int i = 0; i < StudyPanelmanager.StudyPanelview.PStarContent.transform.childCount; i++)
        {
            Destroy(StudyPanelmanager.StudyPanelview.PStarContent.transform.GetChild(i).gameObject);
        }
    }
}
