using UnityEngine;

/// <summary>
/// A gatherable resource, plant ("Res") or fishing spot ("Fish"), spawned from a worldnpc row.
/// Init copies the costs and limits from its toil row; each BotanyOne is one harvest, paid with
/// power and props and rewarded with the toil's experience, gold and drop.
/// </summary>
public class BotanyInteraction : MonoBehaviour
{
    /// <summary>
    /// 标识
    /// </summary>
    public int Id;

    /// <summary>
    /// 类型
    /// </summary>
    public int Type;

    /// <summary>
    /// 种类
    /// </summary>
    public int Category;

    /// <summary>
    /// 名称（文字Id）
    /// </summary>
    public int Name;

    /// <summary>
    /// 采集种类
    /// </summary>
    public bool PlantKind;

    /// <summary>
    /// 互动表Id
    /// </summary>
    public int ToilId;

    /// <summary>
    /// 重建记录Id
    /// </summary>
    public int getintid;

    /// <summary>
    /// 剩余采集次数; 0 means exhausted, a negative value never runs out
    /// </summary>
    public int TimesNumber;

    /// <summary>
    /// 是否可以采集
    /// </summary>
    public Toilstate toilstate;

    /// <summary>
    /// 成长阶段 (set by FarmGrow)
    /// </summary>
    public int CountFrequency;

    /// <summary>
    /// 消耗体力
    /// </summary>
    public int CostEp;

    /// <summary>
    /// 需要的天赋（study表Id）
    /// </summary>
    public int TalentLv;

    /// <summary>
    /// 消耗道具
    /// </summary>
    public int PropId;

    /// <summary>
    /// 消耗道具数量
    /// </summary>
    public int PropQTY;

    /// <summary>
    /// 需要的工具
    /// </summary>
    public int ToolId;

    /// <summary>
    /// 地图资源计数 (set by MapResN)
    /// </summary>
    public int ResNum;

    /// <summary>
    /// 已采集次数
    /// </summary>
    public int Number;

    /// <summary>
    /// Id and ToilId must be set first; the name comes from the attribute row with the same Id.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < DataManager._Instance.attribute.Count; i++)
        {
            if (DataManager._Instance.attribute[i].Id == Id)
            {
                Name = DataManager._Instance.attribute[i].Name;
                break;
            }
        }
        Toil toil = Tools.PlayerToil(ToilId);
        TimesNumber = toil.Num;
        CostEp = toil.CostEp;
        TalentLv = toil.Study;
        PropId = toil.PropId;
        PropQTY = toil.PropQTY;
        ToolId = toil.ToolId;
        toilstate = Toilstate.ToilTrue;
    }

    /// <summary>
    /// One harvest of a toil: its energy and item cost, its exp, gold and drop.
    /// </summary>
    public static void Reap(Toil toil, int CostEp, int PropId, int PropQTY)
    {
        Tools.PlayerDeductEp(CostEp);
        Tools.PlayerCosProp(PropId, PropQTY);

        if (toil.Exp > 0)
        {
            // Experience is only added below MaxLV, as for a kill.
            if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Exp += toil.Exp;
                Tools.HinExpPanel(Tools.StrHin(107) + "+" + toil.Exp);
            }

            Tools.PlayerIncreaseExp();
        }

        UiManager._Instance.playerdata.AcctonArchive[0].Gold += toil.Gold;

        for (int i = 0; i < DataManager._Instance.drop.Count; i++)
        {
            if (DataManager._Instance.drop[i].Id == toil.DropId)
            {
                Product pd = Tools.DropOutTWO(i);
                if (pd != null)
                {
                    Tools.PlayerGatherTWO(pd.PropId, pd.Amount);
                }
            }
        }
    }

    /// <summary>
    /// 采集一次
    /// </summary>
    public void BotanyOne()
    {
        if (TimesNumber == 0 || toilstate == Toilstate.ToilFalse)
        {
            return;
        }

        Toil toil = Tools.PlayerToil(ToilId);

        Reap(toil, CostEp, PropId, PropQTY);

        Number += 1;

        if (TimesNumber > 0)
        {
            TimesNumber -= 1;
        }

        // A plant that grows again is unripe (CountFrequency 1) until its FarmGrow has counted
        // down the Time of its farm row.
        FarmGrow grow = this.gameObject.GetComponent<FarmGrow>();
        if (grow != null && TimesNumber != 0)
        {
            for (int i = 0; i < DataManager._Instance.farm.Count; i++)
            {
                if (DataManager._Instance.farm[i].NpcId == Id)
                {
                    grow.CountDownNumber = DataManager._Instance.farm[i].Time;
                    break;
                }
            }
            grow.PlantKind = false;
            grow.CountFrequency = 1;
            CountFrequency = 1;
            grow.isCountDown = false;
        }

        // Used up: no more gathering, the map count goes down once, and a toil with Del removes
        // the resource.
        if (TimesNumber == 0)
        {
            toilstate = Toilstate.ToilFalse;

            if (ResNum > 0)
            {
                this.gameObject.GetComponent<MapResN>().ResN();
                ResNum = 0;
            }

            if (toil.Del > 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
