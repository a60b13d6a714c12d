/*
 * Drives the world-map panel. Show decides whether flying is allowed by comparing the chosen
 * MapName with the active scene, and fills the Name and Res texts from the matching wmap row.
 * NowPlayer and BackPlayer light and clear the marker on the Content child named after the current
 * scene. Fei spends one unit of prop 251 to move the player to a map's stored point and load that
 * scene, and Back resets the selection and hides the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WMapPanelCtrl : MonoBehaviour
{
    public WMapPanelManager WMapPanelmanager;
    /// <summary>
    /// 地图坐标
    /// </summary>
    public string MapName;
    /// <summary>
    /// 是否可以飞越
    /// </summary>
    private bool isFei;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        WMapPanelmanager = base.gameObject.GetComponent<WMapPanelManager>();
    }

    public void Show()
    {
        // With no selection, the panel shows the current scene and flying stays off.
        if(MapName == null)
        {
            MapName = SceneManager.GetActiveScene().name;
            isFei = false;
        }
        else if(MapName == SceneManager.GetActiveScene().name)
        {
            isFei = false;
        }
        else
        {
            isFei = true;
        }
        for (int i = 0; i < DataManager._Instance.wmap.Count; i++)
        {
            // The first wmap row with this MapName supplies both texts; with no match, the texts
            // keep their previous values.
            if(DataManager._Instance.wmap[i].MapName== MapName)
            {
                WMapPanelmanager.WMapPanelview.ShowMap.gameObject.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.wmap[i].NameTX);
                WMapPanelmanager.WMapPanelview.ShowMap.gameObject.transform.Find("Res").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.wmap[i].RexTX);
                break;
            }
        }
    }
    /// <summary>
    /// 顶部显示定位坐标
    /// </summary>
    public void NowPlayer()
    {
        for (int i = 0; i < WMapPanelmanager.WMapPanelview.Content.gameObject.transform.childCount; i++)
        {
            if(WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).transform.name== SceneManager.GetActiveScene().name)
            {
                WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).transform.Find("Image").transform.
                    GetComponent<Image>().color = Color.white;
                break;
            }
        }
        Show();
    }
    /// <summary>
    /// 顶部显示定位坐标
    /// </summary>
    public void BackPlayer()
    {
        for (int i = 0; i < WMapPanelmanager.WMapPanelview.Content.gameObject.transform.childCount; i++)
        {
            if (WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).transform.name == SceneManager.GetActiveScene().name)
            {
                WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).transform.Find("Image").transform.
                    GetComponent<Image>().color = Color.clear;
                break;
            }
        }
    }
    public void Back()
    {
        this.MapName = null;
        BackPlayer();
        isFei = false;
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 飞越至指地点
    /// </summary>
    public void Fei()
    {
        if (!isFei)
        {
            Tools.HinPanel(Tools.StrHin(737));
            return;
        }
        // Flying needs at least one of prop 251. The count is checked here, but the unit is spent
        // only after the destination and its requirement are confirmed.
        if (Tools.NowPropNum(251) < 1)
        {
            Tools.HinPanel(Tools.StrHin(740));
            return;
        }
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            //找到现在地图坐标所对位置内容
            if(DataManager._Instance.map[i].MapRes== MapName)
            {
                // A map whose FaId is 0 cannot be flown to and shows hint 738.
                if(DataManager._Instance.map[i].FaId==0)
                {
                    Tools.HinPanel(Tools.StrHin(738));
                    return;
                }
                for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)
                {
                    //花费
                    if(UiManager._Instance.playerdata.completed[j].Id== DataManager._Instance.map[i].FaId)
                    {
                        // The completed entry for FaId must have an Npcid equal to FaNpc; any
                        // other value shows hint 739 and stops.
                        if(UiManager._Instance.playerdata.completed[j].Npcid== DataManager._Instance.map[i].FaNpc)
                        {
                            //消耗道具
                            Tools.PlayerCosProp(251, 1);
                            //飞至这个点
                            for (int k = 0; k < DataManager._Instance.mapreb.Count; k++)
                            {
                                if(DataManager._Instance.mapreb[k].Id == UiManager._Instance.playerdata.completed[j].Id)
                                {
                                    // The flag is cleared and StorageLocation runs before the
                                    // archive place is overwritten with the mapreb point's
                                    // coordinates.
                                    UiManager._Instance.player.gameObject.transform.GetComponent<PlayerMoveAi>().isStorageLocation=false;
                                    UiManager._Instance.player.gameObject.transform.GetComponent<PlayerMoveAi>().StorageLocation();
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = DataManager._Instance.mapreb[k].PositionX;
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = DataManager._Instance.mapreb[k].PositionY;
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = DataManager._Instance.mapreb[k].PositionZ;
                                    UiManager._Instance.Rebate = 1;
                                    // Back nulls MapName, but the scene to load is read from
                                    // map[i].MapRes, so clearing MapName first does not change the
                                    // destination.
                                    Back();
                                    UiManager._Instance.InitLoadpanl(DataManager._Instance.map[i].MapRes);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            Tools.HinPanel(Tools.StrHin(739));
                            return;
                        }
                    }
                }
            }
        }
       
    }

}
