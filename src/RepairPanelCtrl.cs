/*
 * Drives the repair panel through public fields that callers set: Id, Type, Dp, MaxDp, IconId and
 * te. RefreshTwo clears the display, then shows Dp/MaxDp and the selected icon and picks a tip.
 * Repair checks for a selection and for resources, then only calls RefreshTwo.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RepairPanelCtrl : MonoBehaviour
{
    public RepairPanelManager RepairPanelmanager;
    /// <summary>
    /// Starts at 1 and goes back to 1 in Back, never 0.
    /// </summary>
    public int MaxDp = 1;
    public int Id;
    public int Type;
    public int Dp;
    public int IconId;
    /// <summary>
    /// 0 means nothing is selected, and the tip asks for a tool or weapon first.
    /// </summary>
    public int te;

    public void Init()
    {
        RepairPanelmanager = gameObject.GetComponent<RepairPanelManager>();
    }

    /// <summary>
    /// Resets every selection field to its starting value before hiding, so reopening shows no
    /// leftover item.
    /// </summary>
    public void Back()
    {
        Id = 0;
        Type = 0;
        Dp = 0;
        MaxDp = 1;
        IconId = 0;
        te = 0;
        gameObject.SetActive(false);
    }

    public void BackTwo()
    {
        RepairPanelmanager.RepairPanelview.DesObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the description object and clears the Content list.
    /// </summary>
    public void Refresh()
    {
        RepairPanelmanager.RepairPanelview.DesObj.gameObject.SetActive(true);
        Expurgate();
    }



    public void Expurgate()
    {
        for (int i = 0; i < RepairPanelmanager.RepairPanelview.Content.transform.childCount; i++)//销毁兄弟
        {
            Destroy(RepairPanelmanager.RepairPanelview.Content.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Replacement runs first, so no stale name or tip survives; Dp 3 with MaxDp 5 shows "3/5".
    /// </summary>
    public void RefreshTwo()
    {
        Replacement();
        RepairPanelmanager.RepairPanelview.NowDp.text = Dp.ToString() + "/" + MaxDp.ToString();
        RepairPanelmanager.RepairPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(IconId);
        RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(IconId);
        // IconId 0 leaves both images transparent rather than showing the sprite returned for icon
        // 0.
        if(IconId==0)
        {
            RepairPanelmanager.RepairPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().color = Color.clear;
            RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().color= Color.clear;
        }
        else
        {
            RepairPanelmanager.RepairPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().color = Color.white;
        }
        // The tips are checked in order: no selection, then already at full (Dp equals MaxDp),
        // then lacking gold or power; the first that applies wins, and if none does the tip is
        // empty.
        if (te==0)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "请先选择工具或武器";
            return;
        }
        if (Dp == MaxDp)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "无需修理";
            return;
        }
        if(UiManager._Instance.playerdata.AcctonArchive[0].Gold<1|| UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower<1)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "需要足够的体力与宝石";
            return;
        }
        RepairPanelmanager.RepairPanelview.Tips.text = "";
    }

    public void Replacement()  //置换
    {
        RepairPanelmanager.RepairPanelview.NameText.text = "";
        RepairPanelmanager.RepairPanelview.NowDp.text = "";
        RepairPanelmanager.RepairPanelview.Tips.text = "";
        RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().sprite = null;

    }

    public void Repair()
    {
        if (te == 0)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "请先选择工具或武器";
            return;
        }
        // Needs power above 0 and gold above 10; this only refreshes the display and changes no
        // values.
        if(UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower>0&&UiManager._Instance.playerdata.AcctonArchive[0].Gold>10)
        {
            RefreshTwo();
            return;
        }
        else
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "需要足够的体力与宝石";
        }
    }
}
