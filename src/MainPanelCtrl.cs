/*
 * Drives the main game panel from the first save record,
 * `UiManager._Instance.playerdata.AcctonArchive[0]`. It shows coins and energy, keeps the guide
 * arrow `Zy` on the next build step, spawns falling drop items on a timer, and advances build
 * progress (`NBuId`) by paying for or granting map entries. It also pages the camera between
 * unlocked map rooms and opens the other panels. `Start` sets the per-session counters and starts
 * two repeating timers: `TimeEp` every 5 s, and `MakeDd` every 3 s once the first build is done.
 * The build methods (`Bu`, `FreeBu`) mutate the save, place the model through `Reb`, refresh the
 * buttons and then persist with `Tools.UpdateAccount`.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;
using UnityEngine.UI;


public class MainPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Every method reaches the view through this. `Start` reads it straight away, so `Init` must
    /// have run (or the field been set in the Inspector) before `Start`.
    /// </summary>
    public MainPanelManager MainPanelmanager;
    public GameObject Temp;
    public int Opt = 0;
    private RaycastHit hit;
    private GameObject temp;
    public bool isPointerDown = true;
    public float longPress = 0;
    public bool isLand = true;
    public int fish = 0;
    public bool isMap = true;
    public int GuideTask = 0;
    public bool isMove = false;
    public int Type = 0;
    private bool Lxcc = false;
    /// <summary>
    /// Count of `AddEp` calls since the last energy grant; it runs from 0 up to `LnpcN`.
    /// </summary>
    private int Rp = 0;
    private int McDx = 0;
    /// <summary>
    /// True for one second after a build, so `BuT` ignores repeated presses until `BtnCD` clears
    /// it.
    /// </summary>
    private bool Btncd= false;
    /// <summary>
    /// 1 while the guide arrow `Zy` is being used for the early build steps; `BuT` and `ProBtn`
    /// reset it to 0 when they hide the arrow.
    /// </summary>
    private int ZyT = 0;
    /// <summary>
    /// Number of `AddEp` calls needed per energy grant, loaded from the save's `MaxLV`.
    /// </summary>
    private int LnpcN= 0;
    /// <summary>
    /// Coin cost of the next build, or -1 once every map entry is built; `BtnTip` reads it.
    /// </summary>
    private long BuTbo = 0;
    private long PpTbo = 0;
    /// <summary>
    /// Drop items currently alive; `MakeDd` raises it and `OverDd` lowers it.
    /// </summary>
    private int DdNum = 0;
    /// <summary>
    /// Cap on live drop items and the number of `Dd` slots searched, taken from the save's `MCar`.
    /// </summary>
    private int DMNum = 0;
    /// <summary>
    /// Toggles between 0 and 1 on each spawn past build 4, so product drops and coin drops
    /// alternate.
    /// </summary>
    private int Pro = 0;

    /// <summary>
    /// Argument passed to `SkillRelease`, flipped after every cast so consecutive presses alternate
    /// between the two skill modes.
    /// </summary>
    private bool type = true;

    public void Init()
    {
        // Finds the view manager on the same GameObject; no search beyond this object.
        MainPanelmanager = this.gameObject.GetComponent<MainPanelManager>();
    }
      public void InitB()
    {
        // Re-reads the drop cap after `MCar` changes. Items already alive are not removed if the
        // cap drops.
        DMNum = UiManager._Instance.playerdata.AcctonArchive[0].MCar;
    }    
      public void InitC()
    {
        // Re-reads the grant threshold and restarts the progress bar from empty, so partial
        // progress toward the old threshold is lost.
        LnpcN= UiManager._Instance.playerdata.AcctonArchive[0].MaxLV;
        Rp = 0;
        MainPanelmanager.MainPanelview.Rp.value = 0;

    }
    /// <summary>
    /// Runs once when the component starts. It shows the saved numbers, sets the guide arrow for
    /// the current build step and starts the energy and drop timers.
    /// </summary>
    public void Start()
    {
        // The reward ad is preloaded only on devices, not in the Unity editor on macOS or Windows.
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {       
          UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }    
        Pro = 0;
        DMNum = UiManager._Instance.playerdata.AcctonArchive[0].MCar;
        McDx = 0;
        ZyT = 0;
        // `Lxsy` runs before the coin label is written; past the second build it also refreshes
        // the inventory panel.
        Lxsy();
        MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();
        MainPanelmanager.MainPanelview.EpMax.text = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
        // Out-of-range coin counts are clamped in the save itself, not just in the label. A value
        // above 9e18 is written back as 9e18 and labelled "Max".
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo = 0;
            MainPanelmanager.MainPanelview.Bo.text = "0";
        }
        else if (UiManager._Instance.playerdata.AcctonArchive[0].Bo > 9000000000000000000)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo = 9000000000000000000;
            MainPanelmanager.MainPanelview.Bo.text = "Max";
        }
        else
        {
            MainPanelmanager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();

        }
        // Build step 1 and any step below 4 get the same arrow near `BuBtn`; only step 1 skips
        // starting `MakeDd`. `Bu` starts the drop timer itself when the step becomes 2.
        if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId == 1)
        {
            Tools.HinPanel(DataManager._Instance.language[44].StrShow);
            MainPanelmanager.MainPanelview.Zy.gameObject.transform.position = new Vector3(MainPanelmanager.MainPanelview.BuBtn.transform.position.x - 100, MainPanelmanager.MainPanelview.BuBtn.transform.position.y + 100, MainPanelmanager.MainPanelview.BuBtn.transform.position.z);
            MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation = Quaternion.Euler(0, 0, 135);
            MainPanelmanager.MainPanelview.Zy.transform.SetParent(MainPanelmanager.MainPanelview.BuBtn.transform);
            MainPanelmanager.MainPanelview.Zy.SetActive(true);
            ZyT = 1;
        }
        else
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId < 4)
            {
                Tools.HinPanel(DataManager._Instance.language[44].StrShow);
                MainPanelmanager.MainPanelview.Zy.gameObject.transform.position = new Vector3(MainPanelmanager.MainPanelview.BuBtn.transform.position.x - 100, MainPanelmanager.MainPanelview.BuBtn.transform.position.y + 100, MainPanelmanager.MainPanelview.BuBtn.transform.position.z);
                MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation = Quaternion.Euler(0, 0, 135);
                MainPanelmanager.MainPanelview.Zy.transform.SetParent(MainPanelmanager.MainPanelview.BuBtn.transform);
                MainPanelmanager.MainPanelview.Zy.SetActive(true);
                ZyT = 1;
            }
            else if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId == 4)
            {
                Tools.HinPanel(DataManager._Instance.language[345].StrShow);
                MainPanelmanager.MainPanelview.Zy.gameObject.transform.position = new Vector3(400, 500, 0);
                MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation = Quaternion.Euler(0, 0, 315);
                MainPanelmanager.MainPanelview.Zy.transform.SetParent(MainPanelmanager.MainPanelview.BuBtn.transform);
                MainPanelmanager.MainPanelview.Zy.SetActive(true);
                ZyT = 1;
            }
            else
            {
                Tools.HinPanel(DataManager._Instance.language[43].StrShow);
            }
            // First call after 1 s, then every 3 s for as long as this component lives.
            InvokeRepeating("MakeDd", 1, 3);
        }
        LnpcN = UiManager._Instance.playerdata.AcctonArchive[0].MaxLV;
        // Energy regeneration: the first tick comes after 5 s, then one every 5 s.
        InvokeRepeating("TimeEp", 5, 5);
        XingShow();
    }

  

    /// <summary>
    /// Shows the star row from `Lxpp`. The first 12 stars are plain; values above 12 swap the first
    /// `Lxpp`−12 children to icon 9 and show all of them. Example: `Lxpp`=15 gives `NY`=3, so
    /// children 0–2 get icon 9 and every child is active. `Lxpp`=5 activates children 0–4 only.
    /// Values of 0 or less show nothing.
    /// </summary>
    public void XingShow()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Lxpp>0)
        {
            int NY = UiManager._Instance.playerdata.AcctonArchive[0].Lxpp - 12;
            if (NY>0)
            {
                for (int i = 0; i < MainPanelmanager.MainPanelview.Xing.transform.childCount; i++)
                {
                    if (i < NY)
                    {
                        MainPanelmanager.MainPanelview.Xing.transform.GetChild(i).gameObject.transform.GetComponent<Image>().sprite = Tools.ToIcon(9);
                    }
                    MainPanelmanager.MainPanelview.Xing.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonArchive[0].Lxpp; i++)
                {
                    MainPanelmanager.MainPanelview.Xing.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Timer tick: adds `Mw` energy when below the maximum and clamps the overshoot. Example: power
    /// 95, max 100, `Mw` 10 gives 105, stored as 100, with the slider at 1. At or above the maximum
    /// the tick changes nothing.
    /// </summary>
    private void TimeEp()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower += UiManager._Instance.playerdata.AcctonArchive[0].Mw;
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower > UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
                MainPanelmanager.MainPanelview.Ep.value = 1;
                MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();
            }
            else
            {
                MainPanelmanager.MainPanelview.Ep.value = (float)UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower / (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
                MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();
            }
          
        }
    }
    /// <summary>
    /// Timer tick that spawns one drop item if fewer than `DMNum` are alive.
    /// </summary>
    private void MakeDd()
    {
        if (DdNum < DMNum)
        {
            DdNum += 1;
            // `NBuId` selects the `mapprop` row (1-based). Anything past 168 reuses row 168, so
            // `NBuId`=200 reads `mapprop[167]`.
            int i;
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId> 168){
                i = 168;
            }
            else
            {
                i = UiManager._Instance.playerdata.AcctonArchive[0].NBuId;
            }
       
            

            // After build 4 the spawn alternates via `Pro`: a product id, then a coin value from
            // the same drop row, and so on. Up to build 4 it is always a product id.
            if (i>4)
            {
                if (Pro ==0)
                {
                    Pro = 1;
                    // Unity's integer `Random.Range` excludes the upper bound, so the `drop` index
                    // is in 0..`Go`−1.
                    i = UnityEngine.Random.Range(0, DataManager._Instance.mapprop[i-1].Go);
                    i = DataManager._Instance.drop[i].ProductId;
                }
                else
                {
                    Pro = 0;
                    i = UnityEngine.Random.Range(0, DataManager._Instance.mapprop[i-1].Go);                  
                    i = DataManager._Instance.drop[i].Bo;
                }
               
            }
            else
            {
                i = UnityEngine.Random.Range(0, DataManager._Instance.mapprop[i-1].Go);
                i = DataManager._Instance.drop[i].ProductId;
            }
          

            // The item goes into the first empty slot among the first `DMNum` children of `Dd`. It
            // starts 1080 units above the slot, and `MoveItem.Initb` sets it moving.
            for (int j=0; j <DMNum; j++)
            {
                if (MainPanelmanager.MainPanelview.Dd.transform.GetChild(j).childCount == 0)
                {
                    GameObject obj = Instantiate(MainPanelmanager.MainPanelview.DdItem, MainPanelmanager.MainPanelview.Dd.transform.GetChild(j).transform);
                    obj.transform.Find("Icon").GetComponent<Image>().sprite = Tools.ToIcon(DataManager._Instance.prop[i].IconId);
                    obj.transform.Find("Bo").GetComponent<Text>().text = DataManager._Instance.prop[i].Gold.ToString();
                    // Each new drop starts with 3 uses, and the label and the `DdItem.Num` field
                    // are kept in step.
                    obj.transform.Find("Num").GetComponent<Text>().text = "×3";
                    obj.transform.localPosition = (new Vector3(0, 1080, 0));
                    obj.transform.GetComponent<DdItem>().Bo = DataManager._Instance.prop[i].Gold;
                    obj.transform.GetComponent<DdItem>().Prop = i;
                    obj.transform.GetComponent<DdItem>().Num = 3;
                    obj.AddComponent<MoveItem>();
                    obj.GetComponent<MoveItem>().Initb();
                    break;
                }
            }
          
        }

    }
    /// <summary>
    /// Called when a drop item goes away; the count never goes below 0.
    /// </summary>
    public void OverDd()
    {
        DdNum -= 1;
        if (DdNum < 0)
        {
            DdNum = 0;
        }
    }
    /// <summary>
    /// Shows the build hint badge only when `BuTbo` is set (not -1), is strictly below the coins,
    /// and the build step is at least 3. Example: cost 50 with 50 coins hides it; 49 coins also
    /// hides it; 51 coins shows it.
    /// </summary>
    public void BtnTip()
    {
        if (BuTbo < 0)
        {
            MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(false);
        }
        else if (BuTbo < UiManager._Instance.playerdata.AcctonArchive[0].Bo) 

        {

            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId<3)
            {
                MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(false);
            }
             else
            {
                MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(true);
            }
              
        }
        else
        {
            MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(false);
        }
      
    }
    /// <summary>
    /// First run (`Kqlx` 0) marks the save and stamps `ByTime`. Before the second build each start
    /// restamps `ByTime` and saves. Later starts open the inventory panel and run its `Mtbo` and
    /// `Refresh` instead.
    /// </summary>
    private void Lxsy()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Kqlx == 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Kqlx = 1;
            UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now;
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
        else if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId < 2)
        {         
            UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now;
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
        else
        {
            UiManager._Instance.InitInventoryPanel();
            UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Mtbo();
            UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Refresh();
        }

    }
    /// <summary>
    /// Moves the guide arrow to a point offset from the drop area, pointing with rotation 180, and
    /// shows hint 346.
    /// </summary>
    public void ZyS()
    {
        Tools.HinPanel(DataManager._Instance.language[346].StrShow);
        MainPanelmanager.MainPanelview.Zy.gameObject.transform.position = new Vector3(MainPanelmanager.MainPanelview.Dd.transform.position.x + 360, MainPanelmanager.MainPanelview.Dd.transform.position.y - 220, MainPanelmanager.MainPanelview.Dd.transform.position.z);
        MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        MainPanelmanager.MainPanelview.Zy.SetActive(true);
    }
    /// <summary>
    /// Moves the guide arrow 120 units above `ProBtn`, rotated 90, with hint 347.
    /// </summary>
    public void ZyOver()
    {
        Tools.HinPanel(DataManager._Instance.language[347].StrShow);
        MainPanelmanager.MainPanelview.Zy.gameObject.transform.position = new Vector3(MainPanelmanager.MainPanelview.ProBtn.transform.position.x, MainPanelmanager.MainPanelview.ProBtn.transform.position.y + 120, MainPanelmanager.MainPanelview.ProBtn.transform.position.z);
        MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
        MainPanelmanager.MainPanelview.Zy.SetActive(true);
    }
    /// <summary>
    /// Sets `BuTbo` from the next `mapprop` row before `BtnTip` reads it. Past step 168 it sets -1,
    /// which `BtnTip` treats as "nothing to buy", and hides the build button.
    /// </summary>
    public void BuBo()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 168)
        {
            MainPanelmanager.MainPanelview.BuBo.text = "Max";
            BuTbo = -1;
            BtnTip();
            MainPanelmanager.MainPanelview.BuBtn.gameObject.SetActive(false);
        }
        else
        {
            BuTbo = DataManager._Instance.mapprop[UiManager._Instance.playerdata.AcctonArchive[0].NBuId - 1].Bo;
            MainPanelmanager.MainPanelview.BuBo.text = BuTbo.ToString();
            BtnTip();
        }
    }
    public void Pac()
    {
        UiManager._Instance.InitPackPanel();
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
    }
    /// <summary>
    /// Shows the restore button for step `NOpId` (1-based into `matrix`) once `NBuId` has reached
    /// its `Thing` requirement; past 24 the button is hidden. Unlike `ShowBtn`, it does not touch
    /// the `OpXiao` effect.
    /// </summary>
    public void OpBo()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].NOpId > 24)
        {
            MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
          
        }
        else
        {
            if (DataManager._Instance.matrix[UiManager._Instance.playerdata.AcctonArchive[0].NOpId - 1].Thing <= UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(true);
                MainPanelmanager.MainPanelview.OpIcon.sprite = Tools.ToIcon(DataManager._Instance.matrix[UiManager._Instance.playerdata.AcctonArchive[0].NOpId - 1].Icon);
            }
            else
            {
                MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Build button handler. It is ignored during the one-second cooldown after a build.
    /// </summary>
    public void BuT()
    {
        if (Btncd)
        {
            return;
        }
        // The arrow is hidden once the step passes 4. At step 3 it moves to the second fixed
        // point, but `ZyT` stays 1.
        if (ZyT == 1)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 4)
            {
                ZyT = 0;
                MainPanelmanager.MainPanelview.Zy.SetActive(false);
            }
            else if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId == 3)
            {
                Tools.HinPanel(DataManager._Instance.language[44].StrShow);
                MainPanelmanager.MainPanelview.Zy.gameObject.transform.position = new Vector3(400, 550, 0);
                MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation = Quaternion.Euler(0, 0, 315);
            }
        }
        // If another map page is showing, the camera jumps back to the newest page (`RoomId`−1)
        // before building.
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid != UiManager._Instance.playerdata.AcctonArchive[0].RoomId - 1)
        {
            Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid);
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = UiManager._Instance.playerdata.AcctonArchive[0].RoomId - 1;
            ToMap();
            ShowMn();
        }
        // The row is found by `Id` matching `NBuId`, not by index. Id 1 and types other than 1, 5
        // and 6 are paid builds through `Bu`. Types 1, 5 and 6 open the pray panel with the row
        // index and type instead. Only the first match is used.
        for (int j = 0; j < DataManager._Instance.mapprop.Count; j++)
        {
            if (DataManager._Instance.mapprop[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                if (DataManager._Instance.mapprop[j].Id == 1)
                {
                    Bu();
                }
                else if (DataManager._Instance.mapprop[j].Type == 1)
                {
                    UiManager._Instance.InitPrayPanel();
                    UiManager._Instance.PrayPanelManager.PrayPanelctrl.Refresh(j, 1);
                }
                else if (DataManager._Instance.mapprop[j].Type == 5)
                {
                    UiManager._Instance.InitPrayPanel();
                    UiManager._Instance.PrayPanelManager.PrayPanelctrl.Refresh(j, 5);
                }
                else if (DataManager._Instance.mapprop[j].Type == 6)
                {
                    UiManager._Instance.InitPrayPanel();
                    UiManager._Instance.PrayPanelManager.PrayPanelctrl.Refresh(j, 6);
                }
                else
                {
                    Bu();
                }
                break;
            }
        }
    }
    private void BtnCD()
    {
        Btncd = false;

    }
    /// <summary>
    /// Advances one build step without checking or spending coins. It mirrors `Bu` minus the cost
    /// check, the star animation and the drop-timer start.
    /// </summary>
    public void FreeBu()
    {
        Btncd = true;
        Invoke("BtnCD", 1f);
        // `t` is taken before the increment, so every lookup below reads the row of the step just
        // completed.
        int t = UiManager._Instance.playerdata.AcctonArchive[0].NBuId - 1;
        // The finished step is reported as completed and the new one as begun, in that order.
        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
        UiManager._Instance.playerdata.AcctonArchive[0].NBuId++;
        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
        if (DataManager._Instance.mapprop[t].Type == 5)
        {
            // Type-5 rows unlock four consecutive `mytrack` entries starting at `bookId`.
            for (int kk = 0; kk < 4; kk++)
            {
                UiManager._Instance.playerdata.mytrack[DataManager._Instance.mapprop[t].bookId + kk].Num = 1;
            }
        }
        // `BuBo` runs after the increment, so it shows the cost of the following step.
        Reb(DataManager._Instance.mapprop[t].RebId, DataManager._Instance.mapprop[t].Type, DataManager._Instance.mapprop[t].MapId, DataManager._Instance.mapprop[t].RoomID, DataManager._Instance.mapprop[t].RoomPn);
        BuBo();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        ShowBtn();
        if (DataManager._Instance.mapprop[t].Type == 2 || DataManager._Instance.mapprop[t].Type == 13)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Lxpp = DataManager._Instance.mapprop[t].RoomPn;
        }

    }
    /// <summary>
    /// Paid build. With too few coins it only shows hint 7 and the step stays the same. Otherwise
    /// it hands the cost to `Tools.BoTShow` (this method never changes `Bo` itself), advances
    /// `NBuId` and places the model.
    /// </summary>
    public void Bu()
    {
        Btncd = true;
        Invoke("BtnCD", 1f);
        int t = UiManager._Instance.playerdata.AcctonArchive[0].NBuId -1;
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < DataManager._Instance.mapprop[t].Bo)
        {
            Tools.HinPanel(DataManager._Instance.language[7].StrShow);
        }
        else
        {
            Tools.BoTShow(DataManager._Instance.mapprop[t].Bo);
            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
            UiManager._Instance.playerdata.AcctonArchive[0].NBuId++;
            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
            // Reaching step 2 starts the drop timer that `Start` skipped for a save still on step
            // 1.
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId==2)
            {
                InvokeRepeating("MakeDd", 1, 3);
            }
            if (DataManager._Instance.mapprop[t].Type == 5)
            {
                for (int kk=0; kk <4; kk++)
                {
                    UiManager._Instance.playerdata.mytrack[DataManager._Instance.mapprop[t].bookId + kk].Num = 1;
                }
            }

            Reb(DataManager._Instance.mapprop[t].RebId, DataManager._Instance.mapprop[t].Type, DataManager._Instance.mapprop[t].MapId, DataManager._Instance.mapprop[t].RoomID, DataManager._Instance.mapprop[t].RoomPn);
            BuBo();
            // Star-granting rows set `Lxpp` and fly an icon to its star slot. Slots 13 and up
            // reuse the first 12 children with icon 9: `Lxpp`=14 targets child 1, while `Lxpp`=5
            // targets child 4 with icon 8.
            if (DataManager._Instance.mapprop[t].Type == 2 || DataManager._Instance.mapprop[t].Type == 13)
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Lxpp = DataManager._Instance.mapprop[t].RoomPn;
                if (UiManager._Instance.playerdata.AcctonArchive[0].Lxpp > 12)
                {
                    MainPanelmanager.MainPanelview.ObjBtnBox.sprite = Tools.ToIcon(9);
                    int b = UiManager._Instance.playerdata.AcctonArchive[0].Lxpp - 13;
                    MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.transform.GetComponent<XingMove>().enabled = true;
                    MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.transform.GetComponent<XingMove>().Init(MainPanelmanager.MainPanelview.Xing.transform.GetChild(b).gameObject.transform.position);                  
                }
                else
                {
                    MainPanelmanager.MainPanelview.ObjBtnBox.sprite = Tools.ToIcon(8);
                    int b = UiManager._Instance.playerdata.AcctonArchive[0].Lxpp -1;
                    MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.transform.GetComponent<XingMove>().enabled = true;
                    MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.transform.GetComponent<XingMove>().Init(MainPanelmanager.MainPanelview.Xing.transform.GetChild(b).gameObject.transform.position);
                }
            }           
            // The save is written only after the star count is set, so `Lxpp` is persisted with
            // the step.
            Tools.UpdateAccount(DataManager._Instance.Curret);
            ShowBtn();

        }

       
    }
    /// <summary>
    /// Same requirement test as `OpBo`. `OpXiao` is enabled and `Init`ed only when the button was
    /// hidden, so its effect starts once when the button first appears rather than on every call.
    /// </summary>
    public void ShowBtn()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].NOpId < 25)
        {

            if (DataManager._Instance.matrix[UiManager._Instance.playerdata.AcctonArchive[0].NOpId - 1].Thing <= UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                if (!MainPanelmanager.MainPanelview.OpBtn.gameObject.activeSelf)
                {
                    MainPanelmanager.MainPanelview.OpIcon.sprite = Tools.ToIcon(DataManager._Instance.matrix[UiManager._Instance.playerdata.AcctonArchive[0].NOpId - 1].Icon);

                    MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.OpBtn.gameObject.transform.GetComponent<OpXiao>().enabled = true;

                    MainPanelmanager.MainPanelview.OpBtn.gameObject.transform.GetComponent<OpXiao>().Init();
                }

            }
            else
            {
                MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
                MainPanelmanager.MainPanelview.OpBtn.gameObject.transform.GetComponent<OpXiao>().enabled = false;

            }
        }
        else
        {
            MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
            MainPanelmanager.MainPanelview.OpBtn.gameObject.transform.GetComponent<OpXiao>().enabled = false;
        }
    }
    /// <summary>
    /// Records the completed entry `m` (`Npcid`, `State` = type) and replaces the placeholder named
    /// `m` with a built model. Type 1 uses the `Broot` placeholders, sets `RoomId` to `m`+1, moves
    /// `MGC` to the new room and makes it the current page. Other types use `Sroot`. If no child
    /// has that name, the record is still written but nothing is built.
    /// </summary>
    private void Reb(int m, int n, int npcid, int bid, int mpp)
    {

        UiManager._Instance.playerdata.completed[m].Npcid = npcid;
        UiManager._Instance.playerdata.completed[m].State = n;
        if (n == 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].RoomId = m + 1;
            for (int i = 0; i < UiManager._Instance.Broot.transform.childCount; i++)
            {
                if (UiManager._Instance.Broot.transform.GetChild(i).gameObject.transform.name == m.ToString())
                {

                    GameObject obj = UiManager._Instance.Broot.transform.GetChild(i).gameObject;
                    UiManager._Instance.MGC.transform.position = obj.transform.position;
                    Tools.BuildToModel(obj, npcid, n, bid,mpp);
                    UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = m;
                   ShowMn();
                    // The placeholder is destroyed after `BuildToModel` has used it.
                    Destroy(obj.gameObject);
                    break;
                }

            }
        }
        else
        {
            for (int i = 0; i < UiManager._Instance.Sroot.transform.childCount; i++)
            {

                if (UiManager._Instance.Sroot.transform.GetChild(i).gameObject.transform.name == m.ToString())
                {
                    GameObject obj = UiManager._Instance.Sroot.transform.GetChild(i).gameObject;

                    Tools.BuildToModel(obj, npcid, n, bid, mpp);
                    Destroy(obj.gameObject);
                    break;
                }

            }
        }

    }
    /// <summary>
    /// Redraws energy. Values of 0 or below are stored back as 0; values at or above the maximum
    /// are clamped through `MaxEp`.
    /// </summary>
    public void ShowEp()
    {

        int i = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        if (UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower > i)
        {

            if (i > 0)
            {
                MainPanelmanager.MainPanelview.Ep.value = (float)i / (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
                MainPanelmanager.MainPanelview.EpNum.text = i.ToString();
            }
            else
            {
                
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = 0;
              
                MainPanelmanager.MainPanelview.Ep.value = 0;
                MainPanelmanager.MainPanelview.EpNum.text = "0";
            }
        }
        else
        {
            MaxEp();
        }
    }
    /// <summary>
    /// Each call fills the bar by 1/`LnpcN`. The call that reaches `LnpcN` grants `LV` energy and
    /// empties the bar. With `LnpcN`=5, calls 1–4 show 0.2–0.8 and call 5 grants. With `LnpcN` 0 or
    /// 1, every call grants.
    /// </summary>
    public void AddEp()
    {
        Rp += 1; 
        if (Rp< LnpcN)
        {
            MainPanelmanager.MainPanelview.Rp.value = (float)Rp / (float)LnpcN;
        }
        else
        {
            AddEpN(UiManager._Instance.playerdata.AcctonArchive[0].LV);
            Rp = 0;
            MainPanelmanager.MainPanelview.Rp.value = 0;
        }
    }
    public void MaxEp()
    {
        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
        MainPanelmanager.MainPanelview.Ep.value = 1;
        MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();

    }
    /// <summary>
    /// Adds energy, capped at the maximum. Hint 42 is shown even when nothing could be added.
    /// </summary>
    public void AddEpN(int Epn)
    {

        int i = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower ;
        i = i + Epn;
        Tools.HinPanel(DataManager._Instance.language[42].StrShow);
        if (i >UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
            MainPanelmanager.MainPanelview.Ep.value = 1;
            MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();
        }
        else
        {

            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = i;
            MainPanelmanager.MainPanelview.Ep.value =(float)i/(float)UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
            MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();
        }
    }
    /// <summary>
    /// Subtracts energy; any result of 0 or below is stored as 0, so power never goes negative
    /// here.
    /// </summary>
    public void AbbEpN(int Epn)
    {

        int i = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower;
        i = i - Epn;

        if (i>0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = i;
            MainPanelmanager.MainPanelview.Ep.value = (float)i / (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower;
            MainPanelmanager.MainPanelview.EpNum.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString();
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = 0;
            MainPanelmanager.MainPanelview.Ep.value = 0;
            MainPanelmanager.MainPanelview.EpNum.text = "0";
        }
    }
    public void Op()
    {
        UiManager._Instance.InitReBuildPanel();
        UiManager._Instance.ReBuildPanelManager.ReBuildPanelctrl.Refreshc();
    }
    /// <summary>
    /// 1 hides the panel; any other value shows it and redraws coins, energy and the build badge.
    /// </summary>
    public void IsSleep(int i)
    {
        if (i == 1)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            NumRefresh();
        }
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Dismounts first, because `Ride` toggles the mount. It then hides this panel and opens the
    /// build panel with camera scaling on. The player's three sphere colliders are switched off
    /// while building.
    /// </summary>
    public void BuildPanel()
    {

        if (UiManager._Instance.isplayerMount == 1)
        {
            Ride();
        }
        Camera.main.GetComponent<ScaleAndMove>().istrue = true;
        this.Back();
        UiManager._Instance.isBuild = true;
        UiManager._Instance.InitBuildPanel();
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.Refresh();
        UiManager._Instance.player.GetComponent<SphereCollider>().enabled = false;
        UiManager._Instance.player.gameObject.transform.Find("Find").gameObject.transform.GetComponent<SphereCollider>().enabled = false;
        UiManager._Instance.player.gameObject.transform.Find("Body").gameObject.transform.GetComponent<SphereCollider>().enabled = false;
        // Removes every child named "ND" under the player's current target. Unity's `Destroy` is
        // deferred to the end of the frame, so the indices stay valid during the loop.
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go != null)
        {
            for (int i = 0; i < UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.childCount; i++)
            {
                if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.GetChild(i).name == "ND")
                {

                    Destroy(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.GetChild(i).gameObject);
                }
            }
        }
    }

    public void Set()
    {
        UiManager._Instance.InitSetPanel();
    }
    public void WMap()
    {
        UiManager._Instance.InitWMapPanel();
    }
    /// <summary>
    /// Shows the save's coins and energy.
    /// </summary>
    public void NumRefresh()
    {
        MainPanelmanager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
        ShowEp();
        BtnTip();
    }
    /// <summary>
    /// Shows the whole panel again from the save: numbers, the restore button and the next build.
    /// </summary>
    public void Refresh()
    {
        NumRefresh();
        OpBo();
        BuBo();
    }
    public void Ach()
    {
        UiManager._Instance.InitMakePanel();
        // The make panel reads `Type` before `SelectBtn` runs, so it must be set first.
        UiManager._Instance.MakePanelManager.MakePanelctrl.Type = Type;
        UiManager._Instance.MakePanelManager.MakePanelctrl.SelectBtn();
    }
    public void PlaAcc()
    {
        UiManager._Instance.InitAccoutDesPanel();
    }
    public void Sci()
    {
        UiManager._Instance.InitSciencePanel();
        UiManager._Instance.SciencePanelManager.SciencePanelctrl.Refresh();


    }
    /// <summary>
    /// Listens to the player's stick: while it is held the player walks its way, turned by the
    /// camera's heading, at PlayerMoveAi.speed as its scripted walk steps; let go, it stops and
    /// looks for a target under it.
    /// </summary>
    public void Joystick()
    {
        PlayerMoveAi move = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        move.end.OnValueChanged.AddListener(delegate (Vector2 v)
        {
            // A zero vector means the stick was released; this is checked before `isBusy`, so a
            // busy player still receives the stop call.
            if (v == Vector2.zero)
            {
                move.Dj();
                move.FindEBt();
                return;
            }
            if (move.isBusy)
            {
                return;
            }
            move.Yd();
            // The stick vector is rotated by the camera's yaw, so "up" means away from the camera.
            // With yaw 90, v=(0,1) gives dir=(1,0,0). The step uses `fixedDeltaTime`, not the
            // frame time.
            Vector3 dir = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0) * new Vector3(v.x, 0, v.y);
            move.transform.LookAt(move.transform.position + dir);
            move.rig.MovePosition(move.rig.position + dir.normalized * move.speed * Time.fixedDeltaTime);
        });
    }
    /// <summary>
    /// With one room both arrows are hidden. With two rooms only the arrow toward the other page
    /// shows. With three or more both show, since `Lmap` and `Rmap` wrap around.
    /// </summary>
    public void MapBtnShow()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].RoomId==1)
        {
            MainPanelmanager.MainPanelview.Lmn.gameObject.SetActive(false);
            MainPanelmanager.MainPanelview.Rmn.gameObject.SetActive(false);
        }
        else if (UiManager._Instance.playerdata.AcctonArchive[0].RoomId == 2)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid == 0)
            {
                MainPanelmanager.MainPanelview.Lmn.gameObject.SetActive(false);
                MainPanelmanager.MainPanelview.Rmn.gameObject.SetActive(true);
            }
            else
            {
                MainPanelmanager.MainPanelview.Lmn.gameObject.SetActive(true);
                MainPanelmanager.MainPanelview.Rmn.gameObject.SetActive(false);
            }
        }
        else
        {
            MainPanelmanager.MainPanelview.Lmn.gameObject.SetActive(true);
            MainPanelmanager.MainPanelview.Rmn.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Labels the arrows with the 1-based numbers of the neighbouring pages, wrapping at both ends.
    /// Example with `RoomId` 4: on page 0 they read "4" and "2"; on page 2 they read "2" and "4";
    /// on page 3 they read "3" and "1".
    /// </summary>
    public void ShowMn()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid==0)
        {
            MainPanelmanager.MainPanelview.Lmn.text =  UiManager._Instance.playerdata.AcctonArchive[0].RoomId.ToString();
            if(UiManager._Instance.playerdata.AcctonArchive[0].RoomId > 1)
            {
                MainPanelmanager.MainPanelview.Rmn.text = "2";
            }
            else
            {
                MainPanelmanager.MainPanelview.Rmn.text = "1";
            }
        }
        else
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid == UiManager._Instance.playerdata.AcctonArchive[0].RoomId-1)
            {
                MainPanelmanager.MainPanelview.Rmn.text = "1";
                MainPanelmanager.MainPanelview.Lmn.text = UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid.ToString();
            }
            else
            {
                MainPanelmanager.MainPanelview.Lmn.text = UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid.ToString();
                MainPanelmanager.MainPanelview.Rmn.text = (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid+2).ToString();
            }          
        }
        MapBtnShow();
    }
    /// <summary>
    /// Moves `MGC` to the `mapreb` position of the current page; `ShortcutAGrid` must be a valid
    /// `mapreb` index.
    /// </summary>
    public void ToMap()
    {
        int id = UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid;
        UiManager._Instance.MGC.transform.position = new Vector3(DataManager._Instance.mapreb[id].PositionX, DataManager._Instance.mapreb[id].PositionY, DataManager._Instance.mapreb[id].PositionZ);
    }
    /// <summary>
    /// Previous page, wrapping from 0 to the last page (`RoomId`−1); then moves the camera and
    /// relabels.
    /// </summary>
    public void Lmap()
    {
        if(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid == 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = UiManager._Instance.playerdata.AcctonArchive[0].RoomId -1;
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid -= 1;
        }
        
        ToMap();
        ShowMn();
    }
    /// <summary>
    /// Next page, wrapping from the last page back to 0.
    /// </summary>
    public void Rmap()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid == UiManager._Instance.playerdata.AcctonArchive[0].RoomId - 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = 0;
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid += 1;
        }
        ToMap();
        ShowMn();
    }
    /// <summary>
    /// Does nothing when Car is 0. Otherwise the player gets on or off its car: it is rebuilt
    /// mounted or on foot (Tools.PlayerHZ), then Tools.PlayerHurt.
    /// </summary>
    public void Ride()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Car == 0)
        {
            return;
        }
        UiManager._Instance.isplayerMount = UiManager._Instance.isplayerMount == 1 ? 0 : 1;
        Tools.PlayerHZ();
        Tools.PlayerHurt();
    }
    /// <summary>
    /// At step 4 the arrow points at this button, so opening the pedlar panel hides it.
    /// </summary>
    public void ProBtn()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId == 4)
        {
            ZyT = 0;
            MainPanelmanager.MainPanelview.Zy.SetActive(false);
        }
        UiManager._Instance.InitPedlarPanel();
        UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.Refresh();
    }
    /// <summary>
    /// With `TuanOK` 1 the badge is hidden. With 0 it shows only when energy is at least 20 and the
    /// build step is at least 4. Any other value always shows it.
    /// </summary>
    public void MxTips()
    {
        if (UiManager._Instance.TuanOK == 1)
        {
            MainPanelmanager.MainPanelview.Mxd.gameObject.SetActive(false);
        }
        else if (UiManager._Instance.TuanOK == 0)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= 20 && UiManager._Instance.playerdata.AcctonArchive[0].NBuId >= 4)
           {
                MainPanelmanager.MainPanelview.Mxd.gameObject.SetActive(true);
            }
            else
            {
                MainPanelmanager.MainPanelview.Mxd.gameObject.SetActive(false);
            }
        }
        else
        {
            MainPanelmanager.MainPanelview.Mxd.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The shortcut items' icons: the view has no control for them, so there is nothing to show.
    /// </summary>
    public void MainPropIcon()
    {

    }
    /// <summary>
    /// Shows the hint of the guide step the save has reached (GuideId); the view has no guide
    /// text, so it goes to the tip.
    /// </summary>
    public void DiaryR()
    {
        // Only the first guide row whose `Id` equals `GuideId` is used; with no match nothing is
        // shown.
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                Tools.HinPanel(Tools.StrHin(DataManager._Instance.guide[i].TipsTX));
                break;
            }
        }
    }
    public void Diary()
    {
        UiManager._Instance.InitDiaryPanel();
        UiManager._Instance.DiaryPanelManager.DiaryPanelctrl.Refreshc();

    }
    public void TaiBtn()
    {

        UiManager._Instance.InitTalentPanel();
        UiManager._Instance.TalentPanelManager.TalentPanelctrl.Refresh();

    }
    /// <summary>
    /// Closes the read panel and dismounts before anything else, so both happen even when the
    /// checks below then block the cast.
    /// </summary>
    public void Skill()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        if (UiManager._Instance.isplayerMount == 1)
        {

            Ride();

        }
        // No cast while fishing (`fish` not 0) or during `Switch.Fight_Attack`; `type` is not
        // flipped in that case.
        if (fish != 0)
        {
            return;
        }
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().switcher == Switch.Fight_Attack)
        {
            return;
        }


        if (type)
        {
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
            type = false;
        }
        else
        {
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
            type = true;
        }
    }
    private bool Dd = true;
    /// <summary>
    /// The pack has reached GridNumber: the "full" hint, as gathering past the cap shows it.
    /// </summary>
    public void PackFull()
    {
        // Shows hint 47.
        Tools.HinPanel(DataManager._Instance.language[47].StrShow);
    }
}
