/*
 * Fills the friendship dialogue panel for one NPC id and builds its reply options. Refresh first
 * clears old content through omit. If the NPC's saved friendship level has reached the configured
 * MaxLv, it closes the panel behind a speech bubble instead. Otherwise it links the friend table,
 * the save's Frienddata, the friendship level table, the ask table and the reply table. It keeps
 * the saved AskId inside the current level's range, shows the question, level and experience, and
 * spawns one FavoranilityItem per matching reply, copying reward and level data into each one.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavorabilityPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Found by Init on this GameObject; all view writes in this class go through it.
    /// </summary>
    public FavorabilityPanelManager FavorabilityPanelmanager;
    /// <summary>
    /// 初始化 存取
    /// </summary>
    public void Init()
    {
        FavorabilityPanelmanager = gameObject.GetComponent<FavorabilityPanelManager>();
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void Back()
    {
        // Only hides the panel; spawned options stay until the next omit.
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// str is an NPC id, matched against friend[].NpcId, not a table index.
    /// </summary>
    public void Refresh(int str)
    {
        omit();
        //判断当前NPC是否满好感
        bool full = false;
        // Finds the first friend row for this NPC and then its save record by Id. full stays false
        // when there is no save data or no matching record, so those NPCs always get the dialogue.
        if (UiManager._Instance.playerdata.Frienddata.Count > 0)
        {
            for (int i = 0; i < DataManager._Instance.friend.Count; i++)
            {
                if (DataManager._Instance.friend[i].NpcId == str)
                {
                    for (int g = 0; g < UiManager._Instance.playerdata.Frienddata.Count; g++)
                    {
                        if (UiManager._Instance.playerdata.Frienddata[g].Id == DataManager._Instance.friend[i].Id)
                        {
                            full = UiManager._Instance.playerdata.Frienddata[g].Lv >= DataManager._Instance.friend[i].MaxLv;
                            break;
                        }
                    }
                    break;
                }
            }
        }
        if (full)
        {
            // Shows a speech panel on the player's PlayerMoveAi go object and hides this panel
            // instead of building the dialogue.
            Tools.HinSpeakPanel(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go, 700);
            Back();
            return;
        }

        FavorabilityPanelmanager.FavorabilityPanelview.Title.text = Tools.StrHin(44);
        // Only the first friend row with this NpcId does any work. Every path inside it returns,
        // except when no save record carries that row's Id.
        for (int a=0;a< DataManager._Instance.friend.Count;a++)
        {
            
            if(DataManager._Instance.friend[a].NpcId == str)
            {                
                FavorabilityPanelmanager.FavorabilityPanelview.Name.text = "";
                // The name comes from the NPC id through Tools.PlayerName and StrHin; the head
                // icon comes from the friend row's NpcIcon.
                FavorabilityPanelmanager.FavorabilityPanelview.Name.text = Tools.StrHin(Tools.PlayerName(str));
                FavorabilityPanelmanager.FavorabilityPanelview.HeadIcon.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.friend[a].NpcIcon);
                //是否有人物保存数据
                if (UiManager._Instance.playerdata.Frienddata.Count > 0)
                {
                    //for 循环 保存档内数据
                    for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
                    {
                        ///id对应上    
                        if (UiManager._Instance.playerdata.Frienddata[i].Id == DataManager._Instance.friend[a].Id)
                        {
                            //for循环友情表lv访问
                            for (int j=0;j< DataManager._Instance.friendship.Count;j++)
                            {                              
                                //Lv 对应上
                                if (UiManager._Instance.playerdata.Frienddata[i].Lv == DataManager._Instance.friendship[j].Lv)
                                {                                  
                                    //保存档对话id范围判断
                                    if(UiManager._Instance.playerdata.Frienddata[i].AskId < DataManager._Instance.friendship[j].OAsk)
                                    {
                                        // An AskId outside [OAsk, PAsk] is reset to OAsk,
                                        // whichever side it falls off. With range 10 to 15, both 5
                                        // and 17 become 10, while 12 stays. This writes into the
                                        // save data.
                                        UiManager._Instance.playerdata.Frienddata[i].AskId = DataManager._Instance.friendship[j].OAsk;
                                    }else if(UiManager._Instance.playerdata.Frienddata[i].AskId > DataManager._Instance.friendship[j].PAsk)
                                    {
                                        UiManager._Instance.playerdata.Frienddata[i].AskId = DataManager._Instance.friendship[j].OAsk;
                                    }
                                    //Ask表 for循环查找对应ID
                                    for (int f = 0; f < DataManager._Instance.friendask.Count; f++)
                                    {
                                        // If no ask row matches, PlotText stays empty as omit left
                                        // it.
                                        if (DataManager._Instance.friendask[f].Id == UiManager._Instance.playerdata.Frienddata[i].AskId)
                                        {
                                            FavorabilityPanelmanager.FavorabilityPanelview.PlotText.text = Tools.StrHin(DataManager._Instance.friendask[f].AskTX);
                                            break;
                                        }
                                    }
                                    //友情等级刷新
                                    FavorabilityPanelmanager.FavorabilityPanelview.LVText.text = "Lv" + UiManager._Instance.playerdata.Frienddata[i].Lv;
                                    //当前经验/最大经验刷新                                    
                                    FavorabilityPanelmanager.FavorabilityPanelview.PresentEXP.text = UiManager._Instance.playerdata.Frienddata[i].Exp.ToString()+" / "+ DataManager._Instance.friendship[j].MaxExp.ToString();
                                    //掉落经验计算/总经验
                                    FavorabilityPanelmanager.FavorabilityPanelview.Slider.value = ((float)UiManager._Instance.playerdata.Frienddata[i].Exp / (float)DataManager._Instance.friendship[j].MaxExp);
                                    //for 循环Reply表
                                    for (int h = 0; h < DataManager._Instance.friendreply.Count; h++)
                                    {
                                        //id对应
                                        if (DataManager._Instance.friendreply[h].AskId == UiManager._Instance.playerdata.Frienddata[i].AskId)
                                        {
                                            // One option per reply row that shares the current
                                            // AskId. Each option carries the friend Id and NpcId,
                                            // its experience, energy and prop rewards, the
                                            // friend's MaxLv, and this level's Lv and MaxExp.
                                            GameObject g= Instantiate(FavorabilityPanelmanager.FavorabilityPanelview.FavoranilityItem, FavorabilityPanelmanager.FavorabilityPanelview.OptionObject.transform);
                                            g.GetComponent<FavoranilityItem>().Id = DataManager._Instance.friend[a].Id;
                                            g.GetComponent<FavoranilityItem>().Exp= DataManager._Instance.friendreply[h].Exp;
                                            g.GetComponent<FavoranilityItem>().Ep = DataManager._Instance.friendreply[h].Ep;
                                            g.GetComponent<FavoranilityItem>().Prop = DataManager._Instance.friendreply[h].Prop;
                                            g.GetComponent<FavoranilityItem>().MaxLv = DataManager._Instance.friend[a].MaxLv;
                                            // The single PropIcon shows the state from the last
                                            // reply processed. Type above 1 with Prop above 0
                                            // shows that prop and its count; Type 1 or less hides
                                            // it; Type above 1 with no prop leaves it as it was.
                                            if (DataManager._Instance.friendreply[h].Type > 1)
                                            {
                                                if (DataManager._Instance.friendreply[h].Prop > 0)
                                                {
                                                    FavorabilityPanelmanager.FavorabilityPanelview.PropIcon.gameObject.SetActive(true);
                                                    FavorabilityPanelmanager.FavorabilityPanelview.Icon.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.friendreply[h].Prop));
                                                    FavorabilityPanelmanager.FavorabilityPanelview.PropName.text = Tools.StrHin(Tools.PropName(DataManager._Instance.friendreply[h].Prop))+" × "+ DataManager._Instance.friendreply[h].PropN;
                                                }
                                            }
                                            else
                                            {                                               
                                                FavorabilityPanelmanager.FavorabilityPanelview.PropIcon.gameObject.SetActive(false);
                                            }
                                            g.GetComponent<FavoranilityItem>().Num = DataManager._Instance.friendreply[h].PropN;
                                            g.GetComponent<FavoranilityItem>().Text = DataManager._Instance.friendreply[h].AnswerTX;
                                            g.GetComponent<FavoranilityItem>().NpcId = DataManager._Instance.friend[a].NpcId;
                                            g.GetComponent<FavoranilityItem>().MaxExp = DataManager._Instance.friendship[j].MaxExp;
                                            g.GetComponent<FavoranilityItem>().Lv = DataManager._Instance.friendship[j].Lv;
                                            g.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.friendreply[h].ReplyTX);
                                        }
                                    }
                                    // Returns after the first friendship row that matches the
                                    // saved Lv. If no row matches, the return below ends the call
                                    // with no level, experience or options shown.
                                    return;
                                }
                            }
                            return;
                        }
                       
                    }
                }
                else
                    return;
            }
        }      
    }
    /// <summary>
    /// Clears the texts and the spawned options. Destroy takes effect at the end of the frame, so
    /// childCount stays fixed while the loop indexes the children.
    /// </summary>
    public void omit()
    {
        FavorabilityPanelmanager.FavorabilityPanelview.Name.text = "";
        FavorabilityPanelmanager.FavorabilityPanelview.PresentEXP.text = "";
        FavorabilityPanelmanager.FavorabilityPanelview.LVText.text = "";
        FavorabilityPanelmanager.FavorabilityPanelview.PlotText.text = "";
        for (int i = 0; i < FavorabilityPanelmanager.FavorabilityPanelview.OptionObject.transform.childCount; ++i)
        {
            Destroy(FavorabilityPanelmanager.FavorabilityPanelview.OptionObject.transform.GetChild(i).gameObject);
        }
    }

}
