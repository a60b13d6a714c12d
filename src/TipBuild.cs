/*
 * Handles clicks on world objects and branches on the integer Type. Some types open a UI panel for
 * the object; others harvest item Rb into the player's inventory. Panel types record the object as
 * UiManager's OptForObject, and every branch runs only while OptForObject is null and isTarget is
 * false, so an open selection blocks all other clicks. Most harvest types add one item, or a
 * talent-based random amount, capped at the storage limit. They count harvests in Nro against Ro,
 * then turn the collider off and start a delayed restore through Invoke by method name. MingZh
 * supplies the hit roll for Type 4.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 生成建筑工具
/// </summary>
public class TipBuild : MonoBehaviour , IPointerClickHandler
{
    /// <summary>
    /// When true, OnPointerClick ignores clicks on this object; the Type 7 and 8 branches set it
    /// when their panel opens.
    /// </summary>
    public bool isTarget = false;//  是否有用  作为任务目标的
    public int id;            //建筑识别码
    /// <summary>
    /// Selects the branch in OnPointerClick; the values handled there are 3 to 13, and any other
    /// value makes a click do nothing.
    /// </summary>
    public int Type;          //1  2 长个建筑  3作物
    /// <summary>
    /// Its meaning depends on Type: for 3, 10 and 11 it is the number of harvests before the object
    /// resets. For 9 it is the most pieces that can be taken, for 4 it is the attack threshold in
    /// MingZh, and for 6, 12 and 13 it is passed to the panel.
    /// </summary>
    public int Ro;             //上限
    /// <summary>
    /// Index into the player's AcctonProp and DataManager.prop for the harvested item; for 6 and 12
    /// it is passed to the panel instead.
    /// </summary>
    public int Rb;              //武器 建筑

    /// <summary>
    /// Running count against Ro: harvests since the last reset for 3, 10 and 11, and pieces
    /// currently hidden for 9, which Zengduo lowers as they regrow.
    /// </summary>
    public int Nro;

    /// <summary>
    /// True while a Zengduo chain is scheduled, so chopping more pieces does not start a second
    /// chain.
    /// </summary>
    private bool IsZeng = false;                //是否会再长
    /// <summary>
    /// The scale saved before the Type 10 shrink, so that OverCai can restore it.
    /// </summary>
    private Vector3 Scale;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Both checks gate every branch: a set isTarget or an existing selection in UiManager
        // makes the click a no-op.
        if (isTarget == false)
        {
            if (UiManager._Instance.OptForObject == null)
            {
                if (this.Type == 5)
                {
                    UiManager._Instance.OptForObject = this.gameObject;
                    UiManager._Instance.InitMakePanel();//制作界面
                    UiManager._Instance.MakePanelManager.MakePanelctrl.ShowRr();
                }
                else if(this.Type == 6)
                {
                    UiManager._Instance.OptForObject = this.gameObject;
                    UiManager._Instance.InitEquipPanel();//建造界面
                    UiManager._Instance.EquipPanelManager.EquipPanelctrl.Refresh(Ro, Rb);
                }
                else if (this.Type==7)
                {
                    UiManager._Instance.OptForObject = this.gameObject;
                    // From here on, clicks on this object are ignored for as long as isTarget
                    // stays true.
                    this.isTarget = true;
                    UiManager._Instance.InitTalentPanel();
                    UiManager._Instance.TalentPanelManager.TalentPanelctrl.Refresh();
                }
                else if (this.Type == 8)
                {
                    UiManager._Instance.OptForObject = this.gameObject;
                    this.isTarget = true;
                    UiManager._Instance.InitPedlarPanel();
                    UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.Refresh();
                }
                else if (this.Type == 3)                               //  长个的作物
                {
                    // Harvests only while the stored quantity is below GridNumber of the first
                    // archive entry. When full, the else branch shows language entry 47 and
                    // returns before Nro is counted, so a full inventory does not use up the
                    // plant.
                    if (UiManager._Instance.playerdata.AcctonProp[Rb].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                    {
                        // The talent bonus applies only to items whose prop Type is below 12,
                        // which also limits the Talentdata lookup to those indices, and only from
                        // talent level 2 up.
                        if (DataManager._Instance.prop[Rb].Type < 12 && UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv > 1)
                        {
                            // tal first picks the study row for this talent level: level 2 uses
                            // row 1.
                            int tal = UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv - 1;
                            // Reseeds Unity's shared generator from the clock ticks cut to int,
                            // which also resets the sequence for any other code drawing from
                            // UnityEngine.Random.
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            int noubt = UnityEngine.Random.Range(0, 100);
                            // The roll runs from 0 to 99, so Ep acts as a percent chance of the
                            // bonus.
                            if (noubt < DataManager._Instance.study[tal].Ep)
                            {
                                // The int overload of Range excludes its upper bound, hence MaxExp
                                // + 1 so that MaxExp itself can be drawn.
                                noubt = UnityEngine.Random.Range(DataManager._Instance.study[tal].MinExp, DataManager._Instance.study[tal].MaxExp + 1);
                                // tal is reused here as the new total.
                                tal = noubt + UiManager._Instance.playerdata.AcctonProp[Rb].Quantity;
                                if (tal < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = tal;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + noubt);
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                                    // The amount shown works out to the capacity minus the old
                                    // quantity, the part actually added: with capacity 50, old 45
                                    // and bonus 8, tal is 53 and the text shows 50 - 53 + 8 = 5.
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber - tal + noubt).ToString());
                                }
                            }
                            else
                            {
                                UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                            }
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonProp[Rb].Quantity++;
                            Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                            // Only on this non-bonus path: with NBuId 4 and more than 2 of item 0
                            // stored, ZyS is called on the main panel.
                            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId ==4&& UiManager._Instance.playerdata.AcctonProp[0].Quantity>2)
                            {
                                UiManager._Instance.MainPanelManager.MainPanelctrl.ZyS();
                            }
                        }
                    }
                    else
                    {
                        string x = DataManager._Instance.language[47].StrShow;
                        Tools.HinPanel(x);
                        return;
                    }
                    Nro++;
                    // After Ro counted harvests the counter resets, the collider goes off so the
                    // plant takes no clicks, and Animator parameter Bozh is set to 2.
                    if (Nro == Ro)
                    {
                        Nro = 0;
                        this.GetComponent<BoxCollider>().enabled = false;
                        this.transform.GetComponent<Animator>().SetInteger("Bozh", 2);                         //枯萎动画
                    }
                }
                else if (this.Type == 9)		//砍树 
                {
                    // Nro counts pieces taken and not yet regrown; once it reaches Ro, the
                    // collider is turned off and nothing is added.
                    if (Nro < Ro)		  //如果  数量不够
                    {
                        // Hides the first active child; if every child is already hidden, nothing
                        // is hidden but the resource is still added below.
                        for (int i = 0; i < this.gameObject.transform.childCount; i++)			//循环寻找可以显示的子物体
                        {
                            if (this.gameObject.transform.GetChild(i).gameObject.activeSelf == true)
                            {
                                this.gameObject.transform.GetChild(i).gameObject.SetActive(false);				//数量加一的时候  消失一个子物体
                                // Only the first chop starts the regrow chain; Zengduo reschedules
                                // itself while pieces remain hidden.
                                if (IsZeng == false)
                                {
                                    IsZeng = true;
                                    // Invoke finds the method by its string name, so renaming
                                    // Zengduo would silently stop regrowth.
                                    this.Invoke("Zengduo", 3);																		//延迟三秒执行 长出一个子物体
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.GetComponent<BoxCollider>().enabled = false;            //防止一成树子物体  还在继续长 直到显示出来
                        Debug.Log("myzy");
                        return;
                    }
                    //直接 加资源
                    if (UiManager._Instance.playerdata.AcctonProp[Rb].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                    {
                        if (DataManager._Instance.prop[Rb].Type < 12 && UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv > 1)
                        {
                            int tal = UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv - 1;
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            int noubt = UnityEngine.Random.Range(0, 100);
                            if (noubt < DataManager._Instance.study[tal].Ep)
                            {
                                noubt = UnityEngine.Random.Range(DataManager._Instance.study[tal].MinExp, DataManager._Instance.study[tal].MaxExp + 1);
                                tal = noubt + UiManager._Instance.playerdata.AcctonProp[Rb].Quantity;
                                if (tal < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = tal;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + noubt);
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber - tal + noubt).ToString());
                                }
                            }
                            else
                            {
                                UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                            }
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                            Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                        }
                    }
                    else
                    {
                        string x = DataManager._Instance.language[47].StrShow;
                        Tools.HinPanel(x);
                        // Counted even when full, because a child was already hidden above and Nro
                        // has to keep matching the hidden pieces.
                        Nro++;
                        return;
                    }
                    Nro++;
                }
                else if (this.Type == 4)
                {
                    // Each attempt needs PlayerPower above zero and calls AbbEpN(1) before the hit
                    // roll; without power, language entry 3 is shown and nothing else happens.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower > 0)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelctrl.AbbEpN(1);
                    }
                    else
                    {
                        string x = DataManager._Instance.language[3].StrShow;
                        Tools.HinPanel(x);
                        return;
                    }
                    // MingZh returns true with a percent chance derived from Attack and Ro.
                    bool Is = MingZh();
                    if (Is == true)
                    {
                        // The collider stays off until Gsw runs 3 seconds later, so the object
                        // takes no clicks during the success animation.
                        this.GetComponent<BoxCollider>().enabled = false;
                        this.transform.Find("Ga").gameObject.transform.GetComponent<Animator>().SetInteger("Bozh", 2);
                        //直接 加资源
                        if (UiManager._Instance.playerdata.AcctonProp[Rb].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                        {
                            UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                            Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                        }
                        //显示 物品
                        Tools.HinSpeakPanel(this.transform.Find("Ga").gameObject, 1);
                        // Gsw resets Ga's animator and position and re-enables the collider.
                        this.Invoke("Gsw", 3);
                    }
                    else
                    {
                        // On a miss, Ga is moved to a random local offset and the speak panel gets
                        // 0 instead of 1.
                        float posX = UnityEngine.Random.Range(-1, 1);
                        float posZ = UnityEngine.Random.Range(-1, 1);
                        this.transform.Find("Ga").gameObject.transform.localPosition = new Vector3(posX, 0, posZ);
                        //显示 物品
                        Tools.HinSpeakPanel(this.transform.Find("Ga").gameObject,0);
                    }
                }
                else if (this.Type == 10)       //  长个的蘑菇
                {
                    //白 蘑菇
                    if (UiManager._Instance.playerdata.AcctonProp[Rb].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                    {
                        // Same capped, talent-based gain as in the Type 3 branch.
                        if (DataManager._Instance.prop[Rb].Type < 12 && UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv > 1)
                        {
                            int tal = UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv - 1;
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            int noubt = UnityEngine.Random.Range(0, 100);
                            if (noubt < DataManager._Instance.study[tal].Ep)
                            {
                                noubt = UnityEngine.Random.Range(DataManager._Instance.study[tal].MinExp, DataManager._Instance.study[tal].MaxExp + 1);
                                tal = noubt + UiManager._Instance.playerdata.AcctonProp[Rb].Quantity;
                                if (tal < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = tal;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + noubt);
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber - tal + noubt).ToString());
                                }
                            }
                            else
                            {
                                UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                            }
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                            Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                        }
                    }
                    else
                    {
                        string x = DataManager._Instance.language[47].StrShow;
                        Tools.HinPanel(x);
                        return;
                    }
                    Nro++;
                    // After Ro harvests the mushroom shrinks to half size with its collider off,
                    // and OverCai restores both after 3 seconds.
                    if (Nro == Ro)
                    {
                        Nro = 0;
                        this.GetComponent<BoxCollider>().enabled = false;
                        // Saved before halving; because the collider is off until OverCai runs, no
                        // second click can overwrite Scale with the halved value.
                        Scale = this.gameObject.transform.localScale;
                        this.gameObject.transform.localScale = Scale * 0.5f;
                        this.Invoke("OverCai", 3);
                    }
                }
                else if (this.Type == 11)        //长个的恶魂
                {
                    //获取 恶魂
                    if (UiManager._Instance.playerdata.AcctonProp[Rb].Quantity < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                    {
                        if (DataManager._Instance.prop[Rb].Type < 12 && UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv > 1)
                        {
                            int tal = UiManager._Instance.playerdata.Talentdata[DataManager._Instance.prop[Rb].Type].Lv - 1;
                            UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
                            int noubt = UnityEngine.Random.Range(0, 100);
                            if (noubt < DataManager._Instance.study[tal].Ep)
                            {
                                noubt = UnityEngine.Random.Range(DataManager._Instance.study[tal].MinExp, DataManager._Instance.study[tal].MaxExp + 1);
                                tal = noubt + UiManager._Instance.playerdata.AcctonProp[Rb].Quantity;
                                if (tal < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = tal;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + noubt);
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonProp[Rb].Quantity = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
                                    Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + " + (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber - tal + noubt).ToString());
                                }
                            }
                            else
                            {
                                UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                                Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                            }
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonProp[Rb].Quantity += 1;
                            Tools.HinPropPanel(DataManager._Instance.language[DataManager._Instance.prop[Rb].NameTX].StrShow + " + 1");
                        }
                    }
                    else
                    {
                        string x = DataManager._Instance.language[47].StrShow;
                        Tools.HinPanel(x);
                        return;
                    }
                    Nro++;
                    // After Ro harvests, the Ga child is hidden and the collider turned off;
                    // Zaisheng brings both back after 3 seconds.
                    if (Nro == Ro)
                    {
                        Nro = 0;
                        this.GetComponent<BoxCollider>().enabled = false;
                        this.transform.Find("Ga").gameObject.SetActive(false);
                        this.Invoke("Zaisheng", 3);                                   //  等待几秒再生
                    }
                }
                else if (this.Type == 12)
                {
                    // Opening this panel goes through the same power check and AbbEpN(1) call as
                    // Type 4.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower > 0)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelctrl.AbbEpN(1);
                        UiManager._Instance.OptForObject = this.gameObject;
                        UiManager._Instance.InitNiuPanel();
                        UiManager._Instance.NiuPanelManager.NiuPanelctrl.Refresh(Ro, Rb);
                    }
                    else
                    {
                        string x = DataManager._Instance.language[3].StrShow;
                        Tools.HinPanel(x);
                        return;
                    }
                }
                else if (this.Type == 13)
                {
                    UiManager._Instance.OptForObject = this.gameObject;
                    UiManager._Instance.InitStudyPanel();
                    UiManager._Instance.StudyPanelManager.StudyPanelctrl.Refresh(Ro);
                }
            }
        }
    }
    /// <summary>
    /// Invoked by name from the Type 11 branch; it re-enables the collider and shows Ga again.
    /// </summary>
    private void Zaisheng()
    {
        if (this.GetComponent<BoxCollider>().enabled == false)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        this.transform.Find("Ga").gameObject.SetActive(true);
    }
    /// <summary>
    /// Invoked by name from the Type 10 branch; the restore relies on Scale still holding the size
    /// saved before shrinking.
    /// </summary>
    private void OverCai()
    {
        if (this.GetComponent<BoxCollider>().enabled == false)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        //恢复大小
        this.gameObject.transform.localScale = Scale;
    }
    /// <summary>
    /// Re-enables the collider only and leaves the animator and children as they are.
    /// </summary>
    private void Chengshu()
    {
        //恢复采集 
        if (this.GetComponent<BoxCollider>().enabled == false)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Sets Bozh to 0; 3 seconds later Bozhong sets it to 1.
    /// </summary>
    private void Shengzhang()
    {
        this.transform.GetComponent<Animator>().SetInteger("Bozh", 0);
        this.Invoke("Bozhong", 3);
    }
    /// <summary>
    /// Ends the Type 4 success cycle: Bozh set to 1 on Ga, Ga moved back to the local origin, and
    /// the collider turned on.
    /// </summary>
    private void Gsw()
    {
        this.transform.Find("Ga").gameObject.transform.GetComponent<Animator>().SetInteger("Bozh", 1);
        this.transform.Find("Ga").gameObject.transform.localPosition = Vector3.zero;
        //恢复采集 
        if (this.GetComponent<BoxCollider>().enabled == false)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Sets Bozh to 0 and schedules FuHuo, which sets it back to 1 and re-enables the collider 3
    /// seconds later.
    /// </summary>
    private void Siwang()
    {
        this.transform.GetComponent<Animator>().SetInteger("Bozh", 0);
        this.Invoke("FuHuo", 3);
    }
    private void FuHuo()
    {
        this.transform.GetComponent<Animator>().SetInteger("Bozh", 1);
        if (this.GetComponent<BoxCollider>().enabled == false)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }

    }
    /// <summary>
    /// 会再长的 播种
    /// </summary>
    private void Bozhong()
    {
        this.transform.GetComponent<Animator>().SetInteger("Bozh", 1);
    }
    /// <summary>
    /// 增加树/ 石头数量
    /// </summary>
    private void Zengduo()
    {
        Debug.Log(11);
        // Each call regrows one hidden child, lowers Nro by one and re-enables the collider that
        // Type 9 turns off at the limit. When Nro drops to 0 the chain ends and IsZeng is cleared
        // so the next chop can start a new one. Example: with three pieces chopped, Nro goes 3, 2,
        // 1, 0 over three calls 3 seconds apart.
        for (int i = 0; i < this.gameObject.transform.childCount; i++)			//循环寻找已隐藏的子物体
        {
            if (this.gameObject.transform.GetChild(i).gameObject.activeSelf == false)
            {
                this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
                Nro -= 1;
                if (this.GetComponent<BoxCollider>().enabled == false)
                {
                    this.GetComponent<BoxCollider>().enabled = true;
                }
                if (Nro > 0)
                {
                    break;
                }
                else
                {
                    if (IsZeng == true)
                    {
                        IsZeng = false;
                    }
                    // Clamped because Nro goes below zero if it was already 0 when a child was
                    // shown.
                    Nro = 0;
                    return;
                }
            }

        }
        // Reached after a break with Nro still above 0, or when no hidden child was found; another
        // call is scheduled only while some child is still hidden.
        for (int i = 0; i < this.gameObject.transform.childCount; i++)			//循环寻找已隐藏的子物体
        {
            if (this.gameObject.transform.GetChild(i).gameObject.activeSelf == false)
            {
                this.Invoke("Zengduo", 3);
                return;
            }

        }
    }
    /// <summary>
    /// Returns true with a y percent chance, where y comes from the first multiple of Ro that
    /// Attack stays below. Under Ro itself, y is 16 minus the shortfall divided by 40 in whole
    /// steps, at least 1; under Ro*i for i from 2 to 16, y is 16 + 4i; at Ro*16 or more, y stays
    /// 80. Example: Ro 100 and Attack 250 first fall below 300, so i is 3 and the chance is 28
    /// percent.
    /// </summary>
    private bool MingZh()
    {
        bool x = false;
        int y = 80;
        for (int i = 1; i < 17; i++)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Attack < Ro * i)
            {
                if (i == 1)
                {
                    // With Ro 100 and Attack 20 the shortfall is 80, so y = 16 - 80 / 40 = 14.
                    y = 16 - (Ro  - UiManager._Instance.playerdata.AcctonArchive[0].Attack) / 40;
                    if (y < 1)
                    {
                        y = 1;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    y = 16 + i * 4;
                    break;
                }
            }
        }
        // Range(0, 100) yields 0 to 99, so y is the chance in percent.
        if (UnityEngine.Random.Range(0, 100) < y)
        {
            x = true;
        }
        return x;
    }
}
