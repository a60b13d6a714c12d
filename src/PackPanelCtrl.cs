/*
 * Drives the inventory panel. It pages the player's item list twenty stacks at a time into
 * Content, and tracks one selected slot across the Content and Pet_Prop slot grids. It routes
 * equip, use, unequip, tidy, capacity expansion and shortcut clearing through Tools and the shared
 * UiManager instance. Selection lives in Xuan and Type: ExpurgatePlayer sets them, and CancelBtn,
 * Use, Resolution and PackDeselect read them. Most actions end by calling Cancel and then
 * RefreshTwo, so the grids are cleared and redrawn from playerdata. Init must run first, because
 * every method reaches the view through PackPanelmanager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PackPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// 控制器内控制
    /// </summary>
    public int Number = 1;//物品包袱当前显示页码
    /// <summary>
    /// Set by Init; every other method dereferences it, so calling them before Init throws.
    /// </summary>
    public PackPanelManager PackPanelmanager;//面板管理
    //None = 0, Player = 1, Pack = 2, Pet = 3, PetPack = 4
    public int Xuan;//左击选中的物品 


                     /// <summary>
                     /// 外层交互信息
                     /// </summary>
    public int Type;//判断是否点击物品 None = 0, Player = 1, Pack = 2, Pet = 3, PetPack = 4
    /// <summary>
    /// Loop bound for the Content slots in Cancel, ExpurgatePlayer, Resolution and Use, so it must
    /// not exceed Content's child count or GetChild throws.
    /// </summary>
    public int NowPackNum;//当前背包大小
    /// <summary>
    /// Same role as NowPackNum, but for the Pet_Prop slots.
    /// </summary>
    public int NowPetNum;//当前宠物背包大小



    /// <summary>
    /// Base
    /// </summary>
    public void Init()
    {
        // Looks up the manager on this same GameObject, so the panel and its manager must share an
        // object.
        PackPanelmanager = gameObject.GetComponent<PackPanelManager>();//面板管理
    }


    /// <summary>
    /// ExternalInterface【Callback】
    /// </summary>
    public void Back()
    {
        // Clears the selection and destroys the listed cells before hiding, so the next opening
        // starts from an empty grid.
        ShanChu();
        this.gameObject.SetActive(false);
    }
    #region Content
    /// <summary>
    /// Resets Type and Xuan to 0 (nothing selected) and destroys every Content child.
    /// </summary>
    public void ShanChu()
    {
        Type = 0;
        Xuan = 0;
        // Object.Destroy takes effect at the end of the frame, so childCount stays fixed during
        // this loop and indexing by i reaches every child.
        for (int i = 0; i < PackPanelmanager.PackPanelview.Content.transform.childCount; i++)
        {
            Destroy(PackPanelmanager.PackPanelview.Content.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Redraws one page of playerdata.AcctonProp into Content and shows Tips when the page has no
    /// non-empty stack.
    /// </summary>
    public void RefreshTwo()
    {
        // Outside the Windows editor, each refresh also calls the Example component's ad loading.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        this.PackPanelmanager.PackPanelview.MaxN.text = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber.ToString();
        // Pages run 1 to 6, and any larger value wraps back to page 1.
        if (Number > 6)
        {
            Number = 1;
        }
        // Example: page 3 with 45 stacks gives a = 40 and Max = 60, clamped below to 45, so
        // indices 40 to 44 are drawn.
        int a = (this.Number - 1) * 20;
        int Max = a + 20;

        // The previous page's cells go first, so a start index past the list leaves the page empty.
        ShanChu();
        // Returns before Tips is touched, so Tips keeps whatever state the previous refresh left.
        // A start equal to Count skips the loop instead and shows Tips.
        if (a > UiManager._Instance.playerdata.AcctonProp.Count)
        {
            Debug.Log("mingyu");
            return;
        }

        if (Max > UiManager._Instance.playerdata.AcctonProp.Count)
        {
            Max = UiManager._Instance.playerdata.AcctonProp.Count;
        }

        int b = 0;
        for (int i = a; i < Max; i++)
        {
            // Stacks with quantity 0 get no cell and do not count towards b.
            if (UiManager._Instance.playerdata.AcctonProp[i].Quantity > 0)
            {
                GameObject Item = Instantiate(this.PackPanelmanager.PackPanelview.PackPanelItem, this.PackPanelmanager.PackPanelview.Content.transform);
                Item.transform.Find("Quantity").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonProp[i].Quantity.ToString();
                // Icon and name are looked up by the stored item's Id, so extra stacks that
                // PlayerGatherTWO appends past the prop table's length show too.
                Item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(Tools.PropIcon(UiManager._Instance.playerdata.AcctonProp[i].Id));
                Item.transform.Find("Name").GetComponent<Text>().text = DataManager._Instance.language[Tools.PropName(UiManager._Instance.playerdata.AcctonProp[i].Id)].StrShow;
                // The cell stores the item Id so that later selection can pass it to
                // Tools.ShowProp.
                Item.GetComponent<PackPanelItem>().str = UiManager._Instance.playerdata.AcctonProp[i].Id;
                b++;
            }
        }
        if (b > 0)
        {
            this.PackPanelmanager.PackPanelview.Tips.gameObject.SetActive(false);
        }
        else
        {
            this.PackPanelmanager.PackPanelview.Tips.gameObject.SetActive(true);
        }

        Debug.Log(b);
    }
    #endregion
    #region Page


    /// <summary>
    /// 包裹物品
    /// </summary>
    public void Pga()
    {
        // Each page button redraws only when the page actually changes, so clicking the current
        // page does nothing.
        if (Number != 1)
        {
            Number = 1;
            RefreshTwo();
        }
    }
    public void Pgb()
    {
        if (Number != 2)
        {
            Number = 2;
            RefreshTwo();
        }
    }
    public void Pgc()
    {
        if (Number != 3)
        {
            Number = 3;
            RefreshTwo();
        }
    }
    public void Pgd()
    {
        if (Number != 4)
        {
            Number = 4;
            RefreshTwo();
        }
    }
    public void Pge()
    {
        if (Number != 5)
        {
            Number = 5;
            RefreshTwo();
        }
    }
    public void Pgf()
    {
        if (Number != 6)
        {
            Number = 6;
            RefreshTwo();
        }
    }
    #endregion

    #region PetPack
    /// <summary>
    /// 宠物背包显示
    /// </summary>
    public void Pgm()
    {
        // Pgm shows the PetPack object and Petmb hides it.
        this.PackPanelmanager.PackPanelview.PetPack.gameObject.SetActive(true);
    }
    public void Petmb()
    {
        this.PackPanelmanager.PackPanelview.PetPack.gameObject.SetActive(false);
    }
    #endregion
    private void MakeOdID()
    {
        // Builds an id from the device id, the UTC time and a random number. Range(0, 99) with
        // ints excludes the top, so the suffix is 0 to 98.
        string text = TalkingDataGA.GetDeviceId() + "_";
        if (text == null)
        {
            text = "Airen+";
        }
        text += System.DateTime.UtcNow;
        text = text + "_" + UnityEngine.Random.Range(0, 99);
        UiManager._Instance.OdID = text;
        Debug.Log(text);
    }
    /// <summary>
    /// Outside the Windows editor, this sets dreamType to 9, issues a fresh OdID, reports a charge
    /// request under it and starts the ad. In the editor it grants the capacity directly through
    /// Kf.
    /// </summary>
    public void Adkf()
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.dreamType = 9;
            MakeOdID();
            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "BBKR", 1, "BBKR", 1, "BBKR");
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
            UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
        }
        else
        {
            Debug.Log("PropMax");
            Kf();
        }
    }

    /// <summary>
    /// Adds 50 capacity slots, capped at 50000. Example: 49980 + 50 = 50030 is clamped to 50000. At
    /// 50000 nothing changes and no hint appears.
    /// </summary>
    public void Kf()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber < 50000)
        {

            UiManager._Instance.playerdata.AcctonArchive[0].GridNumber = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber + 50;
            if (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber >= 50000)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].GridNumber = 50000;
            }
            this.PackPanelmanager.PackPanelview.MaxN.text = UiManager._Instance.playerdata.AcctonArchive[0].GridNumber.ToString();
            // After expanding, it closes PetPack and shows a hint text from the language table.
            this.PackPanelmanager.PackPanelview.PetPack.gameObject.SetActive(false);
            Tools.HinPanel(DataManager._Instance.language[39].StrShow);
        }
    }
    #region Cancel
    /// <summary>
    /// 放弃选中的操作  选中但是还没生效的操作  解锁选中
    /// </summary>
    public void Cancel()
    {

        // Hides PackImage and destroys the first child of each of the first NowPackNum Content
        // slots and, when Petgrid is above 0, of the first NowPetNum Pet_Prop slots.
        UiManager._Instance.PackPanelManager.PackPanelview.PackImage.gameObject.SetActive(false);
        for (int i = 0; i < NowPackNum; i++)
        {
            if (this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).childCount > 0)
            {
                Destroy(this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).gameObject);
            }
        }

        if(UiManager._Instance.playerdata.AcctonArchive[0].Petgrid>0)
        {
            for (int i = 0; i < NowPetNum; i++)
            {
                if (this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).childCount > 0)
                {
                    Destroy(this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).gameObject);
                }
            }
        }

    }


    #endregion


    #region CancelGroup
    /// <summary>
    /// 角色装备物品 选中
    /// </summary>
    /// <param name="str">物品对应的位置 装备位置从零开始</param>
    public void ExpurgatePlayer(int str)
    {
        // Only Type 1 (Content) and Type 3 (Pet_Prop) are handled. Any other Type leaves the
        // highlights unchanged.
        if (Type == 1)
        {
            for (int i = 0; i < NowPackNum; i++)
            {
                // The clicked slot toggles its "Image" highlight. Every other occupied slot is
                // cleared, so at most one stays highlighted.
                if (i == str)
                {
                    if (!this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.activeSelf)
                    {
                        this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(true);
                        // Xuan is 1-based so that 0 can mean no selection. Example: str 4 gives
                        // Xuan 5, and later actions use GetChild(Xuan - 1) = 4.
                        Xuan = i + 1;

                        Tools.ShowProp(this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).GetComponent<PackPanelItem>().str);
                    }
                    else
                    {
                        this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                        Xuan = 0;
                        // A second click on the same slot deselects it and closes the prop detail
                        // panel.
                        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                    }
                }
                else
                {
                    if (this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).childCount > 0)
                    {
                        this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                    }
                }
            }

            // Clears pet-grid highlights only when the archive's Pet value is above 0, so one
            // selection spans both grids.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Pet > 0)
            {
                for (int i = 0; i < this.PackPanelmanager.PackPanelview.Pet_Prop.transform.childCount; i++)
                {
                    if (this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).childCount > 0)
                    {
                        this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (Type == 3)
        {
            // Mirror of the Type 1 branch, with Pet_Prop as the active grid and Content cleared
            // afterwards.
            for (int i = 0; i < this.PackPanelmanager.PackPanelview.Pet_Prop.transform.childCount; i++)
            {
                if (i == str)
                {
                    if (!this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.activeSelf)
                    {
                        this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(true);
                        Xuan = i + 1;

                        Tools.ShowProp(this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).GetComponent<PackPanelItem>().str);
                    }
                    else
                    {
                        this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                        Xuan = 0;
                        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                    }
                }
                else
                {
                    if (this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).childCount > 0)
                    {
                        this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                    }
                }
            }

            for (int i = 0; i < NowPackNum; i++)
            {
                if (this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).childCount > 0)
                {
                    this.PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion

    #region CancelBtn
    /// <summary>
    /// 放弃选中的内容并卸下角色装备到包裹 使用
    /// </summary>
    public void CancelBtn()
    {
        // Destroys the selected slot's item and hands the 1-based Xuan to Tools for the unequip.
        // The refresh calls below run even when nothing is selected.
        if (Xuan > 0)
        {
            if (Type == 1)
            {
                Destroy(this.PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                Tools.CancelPlayer(Xuan);
                UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                Xuan = 0;
            }
            else if (Type == 3)
            {

                Destroy(this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                Tools.CancelPetPlayer(Xuan);
                UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                Xuan = 0;
            }
        }

        // The order matters: Cancel clears, RefreshTwo redraws from the updated data, and then the
        // main panel refreshes.
        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
    }
    #endregion


    #region Resolution
    /// <summary>
    /// 角色装备物品卸下放到包裹
    /// </summary>
    public void Resolution()
    {
        if (Xuan != 0)
        {
            if (Type == 1)
            {
                // Finds the current character entry by AcctonDataId. The action proceeds only when
                // its list is smaller than the slot count.
                for (int s = 0; s < DataManager._Instance.Curret.AcctonData.Count; s++)
                {
                    if (DataManager._Instance.Curret.AcctonData[s].Id == DataManager._Instance.Curret.AcctonDataId)
                    {
                        int Num = NowPackNum;
                        if (DataManager._Instance.Curret.AcctonData[s].AcctonProp.Count < Num)
                        {
                            for (int i = 0; i < DataManager._Instance.Curret.AcctonData[s].AcctonProp.Count; i++)
                            {
                                for (int a = 0; a < NowPackNum; a++)
                                {
                                    // Takes the first empty Content slot, moves the selected item
                                    // there through Tools, redraws and returns. If no slot is
                                    // empty, nothing moves.
                                    if (this.PackPanelmanager.PackPanelview.Content.transform.GetChild(a).transform.childCount < 1)
                                    {
                                        Tools.ResolutionPlayer(Xuan, a);
                                        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                        // After moving, it tells the main panel when the pack is
                                        // full.
                                        if (Tools.PackFullMax())
                                        {
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.PackFull();
                                        }
                                        return;
                                    }
                                }

                            }
                        }
                        return;
                    }
                }
            }
            else if (Type == 3)
            {
                for (int s = 0; s < DataManager._Instance.Curret.AcctonData.Count; s++)
                {
                    if (DataManager._Instance.Curret.AcctonData[s].Id == DataManager._Instance.Curret.AcctonDataId)
                    {
                        int Num = NowPetNum;
                        // Pet variant: petGrid is checked against NowPetNum and the item goes to
                        // the first empty Pet_Prop slot, with no pack-full check.
                        if (DataManager._Instance.Curret.AcctonData[s].petGrid.Count < Num)
                        {
                            for (int i = 0; i < DataManager._Instance.Curret.AcctonData[s].petGrid.Count; i++)
                            {
                                for (int a = 0; a < NowPetNum; a++)
                                {
                                    if (this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).transform.childCount < 1)
                                    {
                                        Tools.ResolutionPet(Xuan, a);
                                        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                        return;
                                    }
                                }
                            }
                        }
                        return;
                    }
                }
            }
        }
    }
    #endregion


    #region Tidy
    /// <summary>
    /// 包裹物品整理
    /// </summary>
    public void Tidy()
    {
        // Tidying closes any open detail panel first, because it renumbers the stacks.
        if (Xuan > 0)
        {
            UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
            Xuan = 0;
        }
        int XL = 0;
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            int Max = 0;
            for (int b = 0; b < DataManager._Instance.prop.Count; b++)
            {
                if (DataManager._Instance.prop[b].Id == UiManager._Instance.playerdata.AcctonProp[i].Id)
                {
                    // The stack cap is the table's MaxQTY plus the archive's MaxPile. An Id
                    // missing from the table leaves Max at 0, so that stack is never merged into.
                    Max = DataManager._Instance.prop[b].MaxQTY + UiManager._Instance.playerdata.AcctonArchive[0].MaxPile;
                    break;
                }
            }

            if (UiManager._Instance.playerdata.AcctonProp[i].Quantity < Max)
            {
                // Pours later stacks of the same Id into stack i. Example: cap 99, i = 60 and a =
                // 50 gives 110, so i becomes 99, a becomes 11 and the scan stops. With i = 30 and
                // a = 20, i becomes 50, a becomes 0, and the scan continues.
                for (int a = i + 1; a < UiManager._Instance.playerdata.AcctonProp.Count; a++)
                {
                    if (UiManager._Instance.playerdata.AcctonProp[a].Id == UiManager._Instance.playerdata.AcctonProp[i].Id
                        && UiManager._Instance.playerdata.AcctonProp[a].Quantity < Max
                        && UiManager._Instance.playerdata.AcctonProp[a].Quantity>0)
                    {
                        int Num = UiManager._Instance.playerdata.AcctonProp[a].Quantity + UiManager._Instance.playerdata.AcctonProp[i].Quantity;
                        if (Num > Max)
                        {
                            UiManager._Instance.playerdata.AcctonProp[i].Quantity = Max;
                            UiManager._Instance.playerdata.AcctonProp[a].Quantity = Num - Max;
                            break;
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonProp[i].Quantity = Num;
                            UiManager._Instance.playerdata.AcctonProp[a].Quantity = 0;
                            // XL counts the stacks emptied by merging, which sets how many
                            // removals follow.
                            XL++;
                        }
                    }
                }
            }
        }

        // Each pass removes the first entry with quantity 0, so XL passes remove XL zero stacks.
        for (int i = 0; i < XL; i++)
        {
            for (int a = 0; a < UiManager._Instance.playerdata.AcctonProp.Count; a++)
            {
                if (UiManager._Instance.playerdata.AcctonProp[a].Quantity == 0)
                {
                    UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[a]);
                    break;
                }
            }
        }

        for (int a = 0; a < UiManager._Instance.playerdata.AcctonProp.Count; a++)
        {
            // Num is renumbered 1..n in list order.
            UiManager._Instance.playerdata.AcctonProp[a].Num = a + 1;
        }

        // For each pair where the earlier entry has the larger Id, the two entries swap their Num
        // values. The list order itself is unchanged.
        for (int a = 0; a < UiManager._Instance.playerdata.AcctonProp.Count - 1; a++)
        {
            for (int i = a + 1; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonProp[a].Id > UiManager._Instance.playerdata.AcctonProp[i].Id)
                {
                    int XX = UiManager._Instance.playerdata.AcctonProp[i].Num;
                    UiManager._Instance.playerdata.AcctonProp[i].Num = UiManager._Instance.playerdata.AcctonProp[a].Num;
                    UiManager._Instance.playerdata.AcctonProp[a].Num = XX;
                }
            }
        }

        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
    }
    #endregion


    #region Use
    /// <summary>
    /// 物品使用 穿戴物品  包括宠物装备栏
    /// </summary>
    public void Use()
    {
        // Tools.PlayerUse or PlayerPetUse returning 0 removes the selected cell and clears the
        // selection. Any other result keeps the selection, and the detail panel stays open.
        if (Xuan > 0)
        {
            if (Type == 1)
            {
                int Num = NowPackNum;
                if (Tools.PlayerUse(Xuan, Num) == 0)
                {
                    Destroy(this.PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                    Xuan = 0;
                    Type = 0;
                }
            }
            else if (Type == 3)
            {
                int Num = NowPetNum;
                if (Tools.PlayerPetUse(Xuan, Num) == 0)
                {
                    Destroy(this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                    Xuan = 0; Type = 0;
                }
            }


            if (Xuan == 0)
            {
                UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
            }
            UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
            UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
        }
    }
    #endregion

    #region DeselectItem
    /// <summary>
    /// 物品背包取消选择
    /// </summary>
    public void PackDeselect()
    {
        // Only the highlight and the selection are cleared, and nothing is redrawn. Types other
        // than 1 and 3 just reset Xuan.
        if (Xuan > 0)
        {
            if (Type == 1)
            {
                this.PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
                
            }
            else if (Type == 3)
            {
                this.PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).transform.Find("Image").gameObject.SetActive(false);
            }
            Xuan = 0;
            UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
        }
    }
    #endregion


    #region Shortcut
    /// <summary>
    /// 卸下物品栏物品到包裹
    /// </summary>
    /// <param name="str">快捷栏位置</param>
    public void Shortcut(int str)
    {
        // Position 1 clears shortcut A and its grid, and any other value clears shortcut B. The
        // pack and main icons are then redrawn.
        if (str == 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = 0;
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutBGrid = 0;
        }
        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
        UiManager._Instance.MainPanelManager.MainPanelctrl.MainPropIcon();
    }
    #endregion
}
