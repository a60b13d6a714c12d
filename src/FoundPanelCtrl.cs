/*
 * Lists the available maps and starts a game on the chosen one. Refresh rebuilds one FoundItem per
 * map row. StarGame reads ID and type: type 1 loads the main scene at once, and any other type
 * walks the map, maprandom, object and save tables to configure a RandomMapMaker before loading.
 * Back returns to a refreshed archive panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoundPanelCtrl : MonoBehaviour
{
    public FoundPanelManager FoundPanelmanager;

    /// <summary>
    /// Id of the selected map, matched against map[].Id in StarGame and Refresh.
    /// </summary>
    public int ID;

    /// <summary>
    /// Map type; the value 1 skips map generation in StarGame.
    /// </summary>
    public int type;
    /// <summary>
    /// 初始化 存取
    /// </summary>
    public void Init()
    {
        FoundPanelmanager = gameObject.GetComponent<FoundPanelManager>();
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void Back()
    {
        // Hides first, then initialises and refreshes the archive panel so that it shows current
        // data.
        this.gameObject.SetActive(false);
        UiManager._Instance.InitArchivePanel();
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StarGame()
    {
        if(type == 1)
        {
            this.gameObject.SetActive(false);
            UiManager._Instance.Rebate = 1;
            UiManager._Instance.InitLoadpanl("Main");
        }
        else
        {
            //获取地图数据
            for (int a = 0; a < DataManager._Instance.map.Count; a++)
            {
                //随机地图
                if (DataManager._Instance.map[a].Id == ID)
                {
                    //随机地图数据表
                    for (int b = 0; b < DataManager._Instance.maprandom.Count; b++)
                    {
                        // Each nested match narrows the search. It finds this map's random
                        // settings, then the Object row whose id equals their centre NpcId (which
                        // supplies AreaX and AreaY), then the save record whose Id equals
                        // AcctonDataId. If any link is missing, nothing happens and the panel
                        // stays open.
                        if (DataManager._Instance.map[a].Id == DataManager._Instance.maprandom[b].MapId)
                        {
                            //物品表
                            for (int c = 0; c < DataManager._Instance.Object.Count; c++)
                            {
                                //查找中心点Npc
                                if (DataManager._Instance.maprandom[b].NpcId == DataManager._Instance.Object[c].id)
                                {
                                    //储存档数据
                                    for (int d = 0; d < DataManager._Instance.Curret.AcctonData.Count; d++)
                                    {
                                        Debug.Log(DataManager._Instance.Curret.AcctonData[d].Id+"/"+DataManager._Instance.Curret.AcctonDataId);
                                        //查找当前存档
                                        if (DataManager._Instance.Curret.AcctonData[d].Id == DataManager._Instance.Curret.AcctonDataId)
                                        {
                                            //赋值地图id
                                            DataManager._Instance.Curret.AcctonData[d].AcctonMapId = ID;
                                            //随机地图            
                                            RandomMapMaker randomMapMaker = UiManager._Instance.GameMap.AddComponent<RandomMapMaker>();
                                            // Size, height, origin, ids and area are all assigned
                                            // before Init, which is called last; the transform is
                                            // moved to the origin before Init runs.
                                            randomMapMaker._width = DataManager._Instance.maprandom[b].LandX;
                                            randomMapMaker._depth = DataManager._Instance.maprandom[b].LandZ;
                                            randomMapMaker._maxHeight = DataManager._Instance.maprandom[b].LandY;
                                            randomMapMaker._originX = DataManager._Instance.maprandom[b].OriginX;
                                            randomMapMaker._originY = DataManager._Instance.maprandom[b].OriginY;
                                            randomMapMaker._originZ = DataManager._Instance.maprandom[b].OriginZ;
                                            randomMapMaker.transform.position = new Vector3(randomMapMaker._originX, randomMapMaker._originY, randomMapMaker._originZ);
                                            randomMapMaker.id = ID;
                                            randomMapMaker.GameObjectId = DataManager._Instance.maprandom[b].NpcId;
                                            randomMapMaker.MapId = DataManager._Instance.map[a].Id;
                                            randomMapMaker._AreaX = DataManager._Instance.Object[c].AreaX;
                                            randomMapMaker._AreaY = DataManager._Instance.Object[c].AreaY;
                                            randomMapMaker.Init();
                                            // The return ends the search at the first full match,
                                            // so only one RandomMapMaker is added.
                                            this.gameObject.SetActive(false);
                                            UiManager._Instance.Rebate = 1;
                                            UiManager._Instance.InitLoadpanl("Main");
                                            UiManager._Instance.Directionallight.AddComponent<LightMove>();
                                            Tools.PlayLight();
                                            return;
                                        }                                         
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        Cancel();
        for (int a=0;a< DataManager._Instance.map.Count;a++)
        {
            // Destroy from Cancel takes effect at the end of the frame, so for one frame the old
            // items sit under Content alongside these new ones.
            GameObject go = Instantiate(FoundPanelmanager.FoundPanelview.FoundItem, FoundPanelmanager.FoundPanelview.Content.transform);
            go.GetComponent<FoundItem>().str = DataManager._Instance.map[a].Id;
            go.GetComponent<FoundItem>().type = DataManager._Instance.map[a].Type;
            // The selected map is only logged; no item is marked.
            if(ID == DataManager._Instance.map[a].Id)
            {
                Debug.LogFormat("选中了" + DataManager._Instance.map[a].Id);
            }
        }
    }
    public void Cancel()
    {
        for (int i = 0; i < FoundPanelmanager.FoundPanelview.Content.transform.childCount; ++i)
        {
            Destroy(FoundPanelmanager.FoundPanelview.Content.transform.GetChild(i).gameObject);
        }
    }
}
