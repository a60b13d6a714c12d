/*
 * Starts the game, then rebuilds the world each time a scene loads, and makes and shows every UI
 * panel. Awake publishes the instance. Start builds the Canvas, GameMap and light, which survive
 * scene loads. It also hooks the ad reward and scene-loaded callbacks, then opens the update
 * panel. A load made through InitLoadpanl reaches SceneLoaded, which reloads the save and copies
 * the scene's layout into the world. One frame later SetUp places the player, pet, buildings and
 * map, applies the saved camera settings and opens the main panel. Each InitXxxPanel goes through
 * Open, so a panel and its manager are made once and later only reshown. Some panels refresh when
 * reshown; others are reshown as they were left.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using System.Collections;

/// <summary>
/// Starts the game and holds what the panels and the world share: the Canvas with its tip, the
/// current save, the scene's main objects, and one InitXxxPanel per panel, which makes the panel
/// once from its layout under the Canvas and then shows it on top.
/// </summary>
public class UiManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is ready before any Start runs. Other scripts reach the shared state
    /// through it; Trajectory, for example, reads player, playerdata and isWhetherAttack from here.
    /// </summary>
    public static UiManager _Instance;
    //============界面============
    public GameObject Canvas;
    /// <summary>
    /// Both are found in Start under the Canvas, as the child "Ts" and its child "Text". Open makes
    /// Ts the Canvas's last child, so it draws above every panel it opens.
    /// </summary>
    public GameObject Ts;
    public Text TsTe;
    /// <summary>
    /// Each panel field stays null until its InitXxx first runs. Open fills the GameObject through
    /// its ref parameter, and only that first call adds the manager component. The panels are
    /// children of the Canvas, which DontDestroyOnLoad keeps, so these references stay valid across
    /// scene loads.
    /// </summary>
    public GameObject LoadPanel;
    public LoadPanelManager LoadPanelManager;
    public GameObject AccoutDesPanel;
    public AccoutDesPanelManager AccoutDesPanelManager;
    public GameObject ArchivePanel;
    public ArchivePanelManager ArchivePanelManager;
    public GameObject BoxPanel;
    public BoxPanelManager BoxPanelManager;
    public GameObject BuildPanel;
    public BuildPanelManager BuildPanelManager;
    public GameObject DiaryPanel;
    public DiaryPanelManager DiaryPanelManager;
    public GameObject DiePanel;
    public DiePanelManager DiePanelManager;
    public GameObject EntPanel;
    public EntPanelManager EntPanelManager;
    public GameObject EquipPanel;
    public EquipPanelManager EquipPanelManager;
    public GameObject FarmPanel;
    public FarmPanelManager FarmPanelManager;
    public GameObject FavorabilityPanel;
    public FavorabilityPanelManager FavorabilityPanelManager;
    public GameObject FindPanel;
    public FindPanelManager FindPanelManager;
    public GameObject FoundPanel;
    public FoundPanelManager FoundPanelManager;
    public GameObject GatherPanel;
    public GatherPanelManager GatherPanelManager;
    public GameObject GuidePanel;
    public GuidePanelManager GuidePanelManager;
    public GameObject HeadPanel;
    public HeadPanelManager HeadPanelManager;
    public GameObject HintPanel;
    public HintPanelManager HintPanelManager;
    public GameObject IntensifyPanel;
    public IntensifyPanelManager IntensifyPanelManager;
    public GameObject InventoryPanel;
    public InventoryPanelManager InventoryPanelManager;
    public GameObject JiePanel;
    public JiePanelManager JiePanelManager;
    public GameObject MailBoxPanel;
    public MailBoxPanelManager MailBoxPanelManager;
    public GameObject MailPanel;
    public MailPanelManager MailPanelManager;
    public GameObject MainPanel;
    public MainPanelManager MainPanelManager;
    public GameObject MakePanel;
    public MakePanelManager MakePanelManager;
    public GameObject MatrixPanel;
    public MatrixPanelManager MatrixPanelManager;
    public GameObject MessagePanel;
    public MessagePanelManager MessagePanelManager;
    public GameObject MetroPanel;
    public MetroPanelManager MetroPanelManager;
    public GameObject NewPasswrodPanel;
    public NewPasswrodPanelManager NewPasswrodPanelManager;
    public GameObject NewRegPanel;
    public NewRegPanelManager NewRegPanelManager;
    public GameObject NiuPanel;
    public NiuPanelManager NiuPanelManager;
    public GameObject NoticePanel;
    public NoticePanelManager NoticePanelManager;
    public GameObject NpcRequirePanel;
    public NpcRequirePanelManager NpcRequirePanelManager;
    public GameObject PackPanel;
    public PackPanelManager PackPanelManager;
    public GameObject ParticularsPanel;
    public ParticularsPanelManager ParticularsPanelManager;
    public GameObject PedlarPanel;
    public PedlarPanelManager PedlarPanelManager;
    public GameObject PrayPanel;
    public PrayPanelManager PrayPanelManager;
    public GameObject PropShowPanel;
    public PropShowPanelManager PropShowPanelManager;
    public GameObject RaisePanel;
    public RaisePanelManager RaisePanelManager;
    public GameObject ReBuildPanel;
    public ReBuildPanelManager ReBuildPanelManager;
    public GameObject ReadPanel;
    public ReadPanelManager ReadPanelManager;
    public GameObject RecPanel;
    public RecPanelManager RecPanelManager;
    public GameObject RegisterPanel;
    public RegisterPanelManager RegisterPanelManager;
    public GameObject RenamePanel;
    public RenamePanelManager RenamePanelManager;
    public GameObject RepairPanel;
    public RepairPanelManager RepairPanelManager;
    public GameObject SciencePanel;
    public SciencePanelManager SciencePanelManager;
    public GameObject SelectPanel;
    public SelectPanelManager SelectPanelManager;
    public GameObject SelectServerPanel;
    public SelectServerPanelManager SelectServerPanelManager;
    public GameObject SetPanel;
    public SetPanelManager SetPanelManager;
    public GameObject SleepPanel;
    public SleepPanelManager SleepPanelManager;
    public GameObject StudyPanel;
    public StudyPanelManager StudyPanelManager;
    public GameObject TalentPanel;
    public TalentPanelManager TalentPanelManager;
    public GameObject TaskPanel;
    public TaskPanelManager TaskPanelManager;
    public GameObject UpdatePanel;
    public UpdatePanelManager UpdatePanelManager;
    public GameObject WMapPanel;
    public WMapPanelManager WMapPanelManager;
    public GameObject WhiteToPanel;
    public WhiteToPanelManager WhiteToPanelManager;
    //============场景============
    public GameObject player;
    public GameObject MGC;
    public GameObject Mnpc;
    public GameObject Sroot;
    public GameObject Broot;
    public GameObject Troot;
    public GameObject Yun;
    public GameObject Pet;
    /// <summary>
    /// Created in Start, together with GameMap, and kept across loads.
    /// </summary>
    public GameObject Directionallight;
    public GameObject GameMap;
    public GameObject Ground;
    public GameObject GroundGrid;
    /// <summary>
    /// Both are cleared in SceneLoaded, because the objects they pointed to belonged to the scene
    /// that was just replaced.
    /// </summary>
    public GameObject AtPresentObj;
    public GameObject OptForObject;
    public GameObject GeneratePlayer;
    public int GetIntId;
    /// <summary>
    /// Paths of the attach points inside a body model.
    /// </summary>
    public string WeaponRig = "WeaponRig";
    public string WeaponLeft = "WeaponLeft";
    public string BackObj = "BackObj";
    /// <summary>
    /// Added in Start as a component on this same GameObject, so it lives exactly as long as this
    /// manager.
    /// </summary>
    public NetworkSocketManager NetworkSocketManager;
    //============存档============
    public Data playerdata;
    /// <summary>
    /// The guest keys: this device's id, used as account name and password.
    /// </summary>
    public string a;
    public string b;
    public float Rebate = 1f;
    /// <summary>
    /// AdReward switches on this value when the SDK confirms a reward. The value it holds at that
    /// moment decides the grant; 1 to 10 each map to one grant, and any other value grants nothing.
    /// </summary>
    public int dreamType;
    public string OdID;
    /// <summary>
    /// Passed unchanged to Tools.AdLx when a reward arrives with dreamType 4.
    /// </summary>
    public long Tim;
    /// <summary>
    /// Passed to Tools.AdReb, together with the fixed first argument 2, when a reward arrives with
    /// dreamType 2.
    /// </summary>
    public int keji;
    /// <summary>
    /// Applied to the Canvas's AudioSource volume in SetUp. The 0.5 default is the value used until
    /// something else sets it.
    /// </summary>
    public float Music = 0.5f;
    public float Sound = 0.5f;
    public float Light = 1.6f;
    public float Sdx = 1f;
    public int Po;
    public int TuanOK;
    public bool isBuild;
    public bool isSleepNow;
    /// <summary>
    /// InitMainPanel sets this to true. While it is false, Trajectory.HitPlayer ignores hits on the
    /// player, so enemy shots cannot hurt the player.
    /// </summary>
    public bool isWhetherAttack;
    public bool IsYd;
    public bool Yx;
    /// <summary>
    /// SetUp shows the avatar's "Car" child when this is 1 and its "Body" child for any other
    /// value.
    /// </summary>
    public int isplayerMount;

    void Awake()
    {
        _Instance = this;
    }
    /// <summary>
    /// The order matters here. The Canvas must exist before Ts is looked up and before any Open
    /// call, because Open parents panels to Canvas.transform. The Canvas's Example component must
    /// also exist before the ad listener is added. InitUpdatePanel therefore comes last.
    /// </summary>
    void Start()
    {
        Canvas = Instantiate(Resources.Load<GameObject>("Canvas"));
        // Instantiate appends "(Clone)" to the name; resetting it keeps the plain name.
        Canvas.name = "Canvas";
        // Keeping the Canvas keeps every panel under it, together with the manager components on
        // them.
        DontDestroyOnLoad(Canvas);
        // The new map's ground and the light are UiManager's own and outlive a scene load: the
        // Found panel builds the ground on GameMap, then loads Main.
        GameMap = new GameObject("GameMap");
        DontDestroyOnLoad(GameMap);
        Directionallight = new GameObject("Directional light");
        Directionallight.AddComponent<Light>();
        DontDestroyOnLoad(Directionallight);
        Ts = Canvas.transform.Find("Ts").gameObject;
        TsTe = Ts.transform.Find("Text").GetComponent<Text>();
        NetworkSocketManager = gameObject.AddComponent<NetworkSocketManager>();
        // AdReward runs each time the Example component on the Canvas raises onRewardVerify.
        Canvas.GetComponent<Example>().onRewardVerify.AddListener(AdReward);
        a = TalkingDataGA.GetDeviceId();
        b = a;
        // Subscribed only once, here. Every later scene load calls SceneLoaded, which hides
        // LoadPanel. It therefore relies on InitLoadpanl having made that panel before the load.
        SceneManager.sceneLoaded += SceneLoaded;
        InitUpdatePanel();
    }

    /// <summary>
    /// Makes the panel from its layout the first time (then true), shows it and brings it to the
    /// front, keeping the tip above it.
    /// </summary>
    bool Open(ref GameObject panel, string name)
    {
        // Unity's == also reports a destroyed GameObject as null. A panel whose object was
        // destroyed is made again, and its caller adds a new manager and calls Init. For example,
        // the first InitBoxPanel call gets true and builds the panel; the second gets false and
        // only reactivates it.
        bool made = panel == null;
        if (made)
        {
            // The layout comes from Resources under the same name the panel is stored under, and
            // is created as a child of the Canvas.
            panel = Instantiate(Resources.Load<GameObject>(name), Canvas.transform);
            panel.name = name;
        }
        panel.SetActive(true);
        Tools.ChangeLayer(panel);
        // UI children of a Canvas draw in sibling order, last on top. Raising Ts after the panel
        // keeps Ts over whatever was just opened.
        Ts.transform.SetAsLastSibling();
        return made;
    }

    /// <summary>
    /// The ad SDK's reward: a watched ad grants what dreamType names, through the code each panel
    /// names for it.
    /// </summary>
    void AdReward()
    {
        // Cases 3 and 5 to 10 call controllers held by panel managers. Those managers are only
        // filled by their InitXxx, so the matching panel must have been opened at least once
        // before the reward arrives.
        switch (dreamType)
        {
            case 1:
                if (playerdata.AcctonArchive[0].MaxPlayerPower < 9999)
                {
                    // Adds 10 to the maximum power, capped at 9999. For example, 9995 becomes
                    // min(10005, 9999) = 9999. At 9999 the guard skips the change, but the label,
                    // MaxEp and the hint below still run.
                    playerdata.AcctonArchive[0].MaxPlayerPower = Mathf.Min(playerdata.AcctonArchive[0].MaxPlayerPower + 10, 9999);
                }
                MainPanelManager.MainPanelview.EpMax.text = playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
                MainPanelManager.MainPanelctrl.MaxEp();
                Tools.HinPanel(DataManager._Instance.language[342].StrShow);
                break;
            case 2:
                Tools.AdReb(2, keji);
                break;
            case 3:
                DiePanelManager.DiePanelctrl.AGo();
                break;
            case 4:
                Tools.AdLx(Tim);
                break;
            case 5:
                MainPanelManager.MainPanelctrl.FreeBu();
                break;
            case 6:
                EquipPanelManager.EquipPanelctrl.AdInt();
                break;
            case 7:
                StudyPanelManager.StudyPanelctrl.ADStu();
                break;
            case 8:
                PedlarPanelManager.PedlarPanelctrl.AdPr();
                break;
            case 9:
                PackPanelManager.PackPanelctrl.Kf();
                break;
            case 10:
                NiuPanelManager.NiuPanelctrl.Adcj();
                break;
        }
    }

    /// <summary>
    /// Shows the loading screen and loads the scene behind it.
    /// </summary>
    public void InitLoadpanl(string scene)
    {
        // The manager is added only on the first open, but Init runs on every load.
        if (Open(ref LoadPanel, "LoadPanel"))
        {
            LoadPanelManager = LoadPanel.AddComponent<LoadPanelManager>();
        }
        LoadPanelManager.Init();
        // The coroutine is started on UiManager, not on the panel, so hiding LoadPanel in
        // SceneLoaded does not stop it.
        StartCoroutine(LoadPanelManager.LoadScene(scene));
    }

    /// <summary>
    /// A loaded scene plays the current save on the map whose MapRes it is.
    /// </summary>
    void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Every load starts from the current save, not from the object the previous scene used.
        playerdata = Tools.PlayerCurretData();
        // Finds the map whose MapRes equals the loaded scene's name; if several match, the last
        // one wins. When none matches, MapId keeps the value the save already had. SetUp later
        // builds the map from MapId.
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].MapRes == scene.name)
            {
                playerdata.MapId = DataManager._Instance.map[i].Id;
            }
        }
        // The next start loads the scene the save was last played in.
        playerdata.AcctonArchive[0].PlayerSence = scene.name;
        LoadPanel.SetActive(false);
        OptForObject = null;
        AtPresentObj = null;
        // Scenes are not built by the engine here: the scene's own objects come from its layout.
        foreach (Transform part in Resources.Load<GameObject>("Scene/" + scene.name).transform)
        {
            // Only the layout root's direct children are copied, each as a separate root object
            // with its plain name. The name matters because the GameObject.Find calls below look
            // them up by name. Find returns null when no active object has that name.
            Instantiate(part.gameObject).name = part.name;
        }
        DataManager._Instance.sun = GameObject.Find("Sun");
        Broot = GameObject.Find("Broot");
        Troot = GameObject.Find("Troot");
        // The coroutine finishes the setup a frame later, once the objects just copied have
        // started.
        StartCoroutine(SetUp());
    }

    /// <summary>
    /// Once the scene's objects have registered in their Start: the saved world is rebuilt, the
    /// saved settings applied and the main panel opened.
    /// </summary>
    IEnumerator SetUp()
    {
        // The saved place is read before MrNpc's Start moves it to the avatar (Tools.PlaHZ).
        Vector3 place = new Vector3(playerdata.AcctonArchive[0].PlaceX, playerdata.AcctonArchive[0].PlaceY, playerdata.AcctonArchive[0].PlaceZ);
        // Resumes on the next frame. By then the objects created in SceneLoaded have run their
        // Start.
        yield return null;
        // The player stands at the saved place, shown on foot or on its car.
        player = Tools.PlayerGenerate(place);
        // Transform.Find returns null for a missing child, so the avatar must have a child named
        // for the chosen mode.
        player.transform.Find(isplayerMount == 1 ? "Car" : "Body").gameObject.SetActive(true);
        // The pet chosen in the wardrobe comes along to every scene.
        Tools.GeneratePet(playerdata.AcctonArchive[0].Pet);
        Tools.RestoreT();
        // The load seats no guest and parks no truck: none is inside, and every bay (a mappron row
        // that starts free, Num 0, as ShopCar claims it) is free again.
        playerdata.AcctonArchive[0].NPp = 0;
        playerdata.AcctonArchive[0].NCar = 0;
        foreach (MapPn bay in playerdata.mapPn)
        {
            // A saved bay is set back to 0 only if a mappron row has the same Id and a Num of 0.
            // For example, a bay with Id 7 and Num 3 becomes 0 when row 7 has Num 0. It keeps 3 if
            // that row's Num is not 0 or if there is no row 7.
            if (DataManager._Instance.mappron.Exists(r => r.Id == bay.Id && r.Num == 0))
            {
                bay.Num = 0;
            }
        }
        // What the player placed in build mode stands where it was saved.
        foreach (Architecture arc in playerdata.PlayerArchitecture)
        {
            // Each saved building is rebuilt from its saved position and its three saved Euler
            // angles, and receives the same three attach-point paths.
            Tools.Generate(0, arc.ID, new Vector3(arc.x, arc.y, arc.z), arc.Rotx, arc.Roty, arc.Rotz, WeaponRig, WeaponLeft, BackObj);
        }
        Tools.Record();
        // Uses the MapId that SceneLoaded picked from the scene name.
        Tools.GenerateMap(playerdata.MapId);
        Tools.MapFamily();
        Tools.HomeShop();
        Tools.Allocation();
        Canvas.GetComponent<AudioSource>().volume = Music;
        // The effects and the camera angle as the Set panel leaves them (SetEff, Mgc).
        Camera.main.GetComponent<ColorCorrectionCurves>().enabled = playerdata.AcctonArchive[0].Eff == 1;
        Camera.main.GetComponent<Bloom>().enabled = playerdata.AcctonArchive[0].Eff == 1;
        Camera.main.GetComponent<ScreenSpaceAmbientObscurance>().enabled = playerdata.AcctonArchive[0].Eff == 1;
        Camera.main.GetComponent<GlobalFog>().enabled = playerdata.AcctonArchive[0].Eff == 1;
        // Both presets keep the same height and a 55-degree pitch. Tra 0 places the camera at (21,
        // 30, 0) with yaw 270, looking back along -x. Any other value places it at (14.93, 30,
        // 14.93) with yaw 225, looking along -x and -z. That is about 21.1 units out horizontally,
        // so the distance barely changes. The positions are local, so they are relative to the
        // camera's parent.
        if (playerdata.AcctonArchive[0].Tra == 0)
        {
            Camera.main.transform.localPosition = new Vector3(21f, 30f, 0f);
            Camera.main.transform.localRotation = Quaternion.Euler(55f, 270f, 0f);
        }
        else
        {
            Camera.main.transform.localPosition = new Vector3(14.93f, 30f, 14.93f);
            Camera.main.transform.localRotation = Quaternion.Euler(55f, 225f, 0f);
        }
        Yun.GetComponent<YunCeng>().Init();
        // This also sets isWhetherAttack to true, so the player can be hit from this point on.
        InitMainPanel();
        // The arrows to the other rooms and their labels, as the saved rooms give them.
        MainPanelManager.MainPanelctrl.ShowMn();
        // The main panel's stick walks the player, and the camera rig (GcMove) follows it.
        player.GetComponent<PlayerMoveAi>().end = MainPanel.transform.Find("Bg/Joystick").GetComponent<Joystick>();
        player.GetComponent<PlayerMoveAi>().Init();
        MainPanelManager.MainPanelctrl.Joystick();
    }

    /// <summary>
    /// On the first open, Init builds the panel's content; on later opens Refresh redraws it
    /// instead. Several panels below follow the same pattern.
    /// </summary>
    public void InitAccoutDesPanel()
    {
        if (Open(ref AccoutDesPanel, "AccoutDesPanel"))
        {
            AccoutDesPanelManager = AccoutDesPanel.AddComponent<AccoutDesPanelManager>();
            AccoutDesPanelManager.Init();
        }
        else
        {
            AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
        }
    }
    public void InitArchivePanel()
    {
        if (Open(ref ArchivePanel, "ArchivePanel"))
        {
            ArchivePanelManager = ArchivePanel.AddComponent<ArchivePanelManager>();
            ArchivePanelManager.Init();
        }
    }
    /// <summary>
    /// The box id is set, and Refresh is called, on every open, including the first one after Init.
    /// The panel therefore always shows the box at the player's current GoId, not the one from an
    /// earlier open.
    /// </summary>
    public void InitBoxPanel()
    {
        if (Open(ref BoxPanel, "BoxPanel"))
        {
            BoxPanelManager = BoxPanel.AddComponent<BoxPanelManager>();
            BoxPanelManager.Init();
        }
        // The box is the one the player stands at.
        BoxPanelManager.BoxPanelctrl.str = player.GetComponent<PlayerMoveAi>().GoId;
        BoxPanelManager.BoxPanelctrl.Refresh();
    }
    public void InitBuildPanel()
    {
        if (Open(ref BuildPanel, "BuildPanel"))
        {
            BuildPanelManager = BuildPanel.AddComponent<BuildPanelManager>();
            BuildPanelManager.Init();
        }
        else
        {
            BuildPanelManager.BuildPanelctrl.Refresh();
        }
    }
    public void InitDiaryPanel()
    {
        if (Open(ref DiaryPanel, "DiaryPanel"))
        {
            DiaryPanelManager = DiaryPanel.AddComponent<DiaryPanelManager>();
            DiaryPanelManager.Init();
        }
        else
        {
            DiaryPanelManager.DiaryPanelctrl.Refresh();
        }
    }
    /// <summary>
    /// AdReward's case 3 calls DiePanelctrl.AGo, which needs the manager this method fills.
    /// </summary>
    public void InitDiePanel()
    {
        if (Open(ref DiePanel, "DiePanel"))
        {
            DiePanelManager = DiePanel.AddComponent<DiePanelManager>();
            DiePanelManager.Init();
        }
    }
    /// <summary>
    /// The family member the player stands by (PlayerMoveAi.go) is the one sent or collected from.
    /// </summary>
    public void InitEntPanel()
    {
        if (Open(ref EntPanel, "EntPanel"))
        {
            EntPanelManager = EntPanel.AddComponent<EntPanelManager>();
            EntPanelManager.Init();
        }
        EntPanelManager.EntPanelctrl.Npc = player.GetComponent<PlayerMoveAi>().go;
        // The NPC id is read from the object's FamilyAi component. GetComponent returns null if
        // the object has none, and the .NpcId access then throws.
        EntPanelManager.EntPanelctrl.NpcID = EntPanelManager.EntPanelctrl.Npc.GetComponent<FamilyAi>().NpcId;
        EntPanelManager.EntPanelctrl.Refresh();
    }
    /// <summary>
    /// AdReward's case 6 calls EquipPanelctrl.AdInt, so this panel must have been opened before
    /// that reward.
    /// </summary>
    public void InitEquipPanel()
    {
        if (Open(ref EquipPanel, "EquipPanel"))
        {
            EquipPanelManager = EquipPanel.AddComponent<EquipPanelManager>();
            EquipPanelManager.Init();
        }
    }
    public void InitFarmPanel()
    {
        if (Open(ref FarmPanel, "FarmPanel"))
        {
            FarmPanelManager = FarmPanel.AddComponent<FarmPanelManager>();
            FarmPanelManager.Init();
        }
    }
    public void InitFavorabilityPanel()
    {
        if (Open(ref FavorabilityPanel, "FavorabilityPanel"))
        {
            FavorabilityPanelManager = FavorabilityPanel.AddComponent<FavorabilityPanelManager>();
            FavorabilityPanelManager.Init();
        }
        // The friend is the NPC the player stands at.
        FavorabilityPanelManager.FavorabilityPanelctrl.Refresh(player.GetComponent<PlayerMoveAi>().GoId);
    }
    public void InitFindPanel()
    {
        if (Open(ref FindPanel, "FindPanel"))
        {
            FindPanelManager = FindPanel.AddComponent<FindPanelManager>();
            FindPanelManager.Init();
        }
    }
    public void InitFoundPanel()
    {
        if (Open(ref FoundPanel, "FoundPanel"))
        {
            FoundPanelManager = FoundPanel.AddComponent<FoundPanelManager>();
            FoundPanelManager.Init();
        }
        else
        {
            FoundPanelManager.FoundPanelctrl.Refresh();
        }
    }
    public void InitGatherPanel()
    {
        if (Open(ref GatherPanel, "GatherPanel"))
        {
            GatherPanelManager = GatherPanel.AddComponent<GatherPanelManager>();
            GatherPanelManager.Init();
        }
    }
    public void InitGuidePanel()
    {
        if (Open(ref GuidePanel, "GuidePanel"))
        {
            GuidePanelManager = GuidePanel.AddComponent<GuidePanelManager>();
            GuidePanelManager.Init();
        }
    }
    public void InitHeadPanel()
    {
        if (Open(ref HeadPanel, "HeadPanel"))
        {
            HeadPanelManager = HeadPanel.AddComponent<HeadPanelManager>();
            HeadPanelManager.Init();
        }
        else
        {
            HeadPanelManager.HeadPanelctrl.Refresh();
        }
    }
    public void InitHintPanel()
    {
        if (Open(ref HintPanel, "HintPanel"))
        {
            HintPanelManager = HintPanel.AddComponent<HintPanelManager>();
            HintPanelManager.Init();
        }
    }
    public void InitIntensifyPanel()
    {
        if (Open(ref IntensifyPanel, "IntensifyPanel"))
        {
            IntensifyPanelManager = IntensifyPanel.AddComponent<IntensifyPanelManager>();
            IntensifyPanelManager.Init();
        }
    }
    public void InitInventoryPanel()
    {
        if (Open(ref InventoryPanel, "InventoryPanel"))
        {
            InventoryPanelManager = InventoryPanel.AddComponent<InventoryPanelManager>();
            InventoryPanelManager.Init();
        }
    }
    public void InitJiePanel()
    {
        if (Open(ref JiePanel, "JiePanel"))
        {
            JiePanelManager = JiePanel.AddComponent<JiePanelManager>();
            JiePanelManager.Init();
        }
    }
    public void InitMailBoxPanel()
    {
        if (Open(ref MailBoxPanel, "MailBoxPanel"))
        {
            MailBoxPanelManager = MailBoxPanel.AddComponent<MailBoxPanelManager>();
            MailBoxPanelManager.Init();
        }
        // Refresh runs on every open, so the mail list is rebuilt each time.
        MailBoxPanelManager.MailBoxPanelctrl.Refresh();
    }
    public void InitMailPanel()
    {
        if (Open(ref MailPanel, "MailPanel"))
        {
            MailPanelManager = MailPanel.AddComponent<MailPanelManager>();
            MailPanelManager.Init();
        }
    }
    /// <summary>
    /// On a reopen it does not call Init again; it redraws the power display and the two sets of
    /// buttons instead.
    /// </summary>
    public void InitMainPanel()
    {
        if (Open(ref MainPanel, "MainPanel"))
        {
            MainPanelManager = MainPanel.AddComponent<MainPanelManager>();
            MainPanelManager.Init();
        }
        else
        {
            MainPanelManager.MainPanelctrl.ShowEp();
            MainPanelManager.MainPanelctrl.OpBo();
            MainPanelManager.MainPanelctrl.BuBo();
        }
        // This runs on every open, so returning to the main panel always lets enemy shots hit the
        // player again.
        isWhetherAttack = true;
    }
    public void InitMakePanel()
    {
        if (Open(ref MakePanel, "MakePanel"))
        {
            MakePanelManager = MakePanel.AddComponent<MakePanelManager>();
            MakePanelManager.Init();
        }
    }
    public void InitMatrixPanel()
    {
        if (Open(ref MatrixPanel, "MatrixPanel"))
        {
            MatrixPanelManager = MatrixPanel.AddComponent<MatrixPanelManager>();
            MatrixPanelManager.Init();
        }
        else
        {
            MatrixPanelManager.MatrixPanelctrl.Refresh();
        }
    }
    public void InitMessagePanel()
    {
        if (Open(ref MessagePanel, "MessagePanel"))
        {
            MessagePanelManager = MessagePanel.AddComponent<MessagePanelManager>();
            MessagePanelManager.Init();
        }
    }
    public void InitMetroPanel()
    {
        if (Open(ref MetroPanel, "MetroPanel"))
        {
            MetroPanelManager = MetroPanel.AddComponent<MetroPanelManager>();
            MetroPanelManager.Init();
        }
        // The metro panel refreshes on every open, the first one included.
        MetroPanelManager.MetroPanelctrl.Refresh();
    }
    public void InitNewPasswrodPanel()
    {
        if (Open(ref NewPasswrodPanel, "NewPasswrodPanel"))
        {
            NewPasswrodPanelManager = NewPasswrodPanel.AddComponent<NewPasswrodPanelManager>();
            NewPasswrodPanelManager.Init();
        }
    }
    public void InitNewRegPanel()
    {
        if (Open(ref NewRegPanel, "NewRegPanel"))
        {
            NewRegPanelManager = NewRegPanel.AddComponent<NewRegPanelManager>();
            NewRegPanelManager.Init();
        }
    }
    /// <summary>
    /// AdReward's case 10 calls NiuPanelctrl.Adcj through the manager filled here.
    /// </summary>
    public void InitNiuPanel()
    {
        if (Open(ref NiuPanel, "NiuPanel"))
        {
            NiuPanelManager = NiuPanel.AddComponent<NiuPanelManager>();
            NiuPanelManager.Init();
        }
    }
    public void InitNoticePanel()
    {
        if (Open(ref NoticePanel, "NoticePanel"))
        {
            NoticePanelManager = NoticePanel.AddComponent<NoticePanelManager>();
            NoticePanelManager.Init();
        }
    }
    /// <summary>
    /// Shows the order of the guest the player stands by (PlayerMoveAi.go).
    /// </summary>
    public void InitNpcRequirePanel()
    {
        if (Open(ref NpcRequirePanel, "NpcRequirePanel"))
        {
            NpcRequirePanelManager = NpcRequirePanel.AddComponent<NpcRequirePanelManager>();
            NpcRequirePanelManager.Init();
        }
        // It goes from the nearby object to its ShopNpcMove component, then to that component's
        // shopid. The object must carry ShopNpcMove, or the chain throws.
        NpcRequirePanelManager.NpcRequirePanelctrl.Refresh(player.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().shopid);
    }
    /// <summary>
    /// AdReward's case 9 calls PackPanelctrl.Kf, so this panel must have been opened before that
    /// reward.
    /// </summary>
    public void InitPackPanel()
    {
        if (Open(ref PackPanel, "PackPanel"))
        {
            PackPanelManager = PackPanel.AddComponent<PackPanelManager>();
            PackPanelManager.Init();
        }
    }
    public void InitParticularsPanel()
    {
        if (Open(ref ParticularsPanel, "ParticularsPanel"))
        {
            ParticularsPanelManager = ParticularsPanel.AddComponent<ParticularsPanelManager>();
            ParticularsPanelManager.Init();
        }
    }
    /// <summary>
    /// AdReward's case 8 calls PedlarPanelctrl.AdPr through the manager filled here.
    /// </summary>
    public void InitPedlarPanel()
    {
        if (Open(ref PedlarPanel, "PedlarPanel"))
        {
            PedlarPanelManager = PedlarPanel.AddComponent<PedlarPanelManager>();
            PedlarPanelManager.Init();
        }
    }
    public void InitPrayPanel()
    {
        if (Open(ref PrayPanel, "PrayPanel"))
        {
            PrayPanelManager = PrayPanel.AddComponent<PrayPanelManager>();
            PrayPanelManager.Init();
        }
    }
    public void InitPropShowPanel()
    {
        if (Open(ref PropShowPanel, "PropShowPanel"))
        {
            PropShowPanelManager = PropShowPanel.AddComponent<PropShowPanelManager>();
            PropShowPanelManager.Init();
        }
    }
    /// <summary>
    /// Feeds the animal the player stands by (PlayerMoveAi.go): the hen (DWji) is NPC 4441 and the
    /// cow (DWnu) 4442, as RaisePanelCtrl.Raise tells them apart.
    /// </summary>
    public void InitRaisePanel()
    {
        if (Open(ref RaisePanel, "RaisePanel"))
        {
            RaisePanelManager = RaisePanel.AddComponent<RaisePanelManager>();
            RaisePanelManager.Init();
        }
        RaisePanelManager.RaisePanelctrl.Npc = player.GetComponent<PlayerMoveAi>().go;
        // Any object without DWji is treated as 4442, so the nearby object is assumed to be one of
        // the two animals.
        RaisePanelManager.RaisePanelctrl.NpcID = RaisePanelManager.RaisePanelctrl.Npc.GetComponent<DWji>() != null ? 4441 : 4442;
        RaisePanelManager.RaisePanelctrl.Refresh();
    }
    public void InitReBuildPanel()
    {
        if (Open(ref ReBuildPanel, "ReBuildPanel"))
        {
            ReBuildPanelManager = ReBuildPanel.AddComponent<ReBuildPanelManager>();
            ReBuildPanelManager.Init();
        }
    }
    public void InitReadPanel()
    {
        if (Open(ref ReadPanel, "ReadPanel"))
        {
            ReadPanelManager = ReadPanel.AddComponent<ReadPanelManager>();
            ReadPanelManager.Init();
        }
    }
    /// <summary>
    /// Offers to recruit the villager the player stands by (PlayerMoveAi.go).
    /// </summary>
    public void InitRecPanel()
    {
        if (Open(ref RecPanel, "RecPanel"))
        {
            RecPanelManager = RecPanel.AddComponent<RecPanelManager>();
            RecPanelManager.Init();
        }
        RecPanelManager.RecPanelctrl.Npc = player.GetComponent<PlayerMoveAi>().go;
        // The id comes from the object's NpcMoveAi component, which it must have.
        RecPanelManager.RecPanelctrl.NpcID = RecPanelManager.RecPanelctrl.Npc.GetComponent<NpcMoveAi>().Id;
        RecPanelManager.RecPanelctrl.Refresh();
    }
    public void InitRegisterPanel()
    {
        if (Open(ref RegisterPanel, "RegisterPanel"))
        {
            RegisterPanelManager = RegisterPanel.AddComponent<RegisterPanelManager>();
            RegisterPanelManager.Init();
        }
    }
    public void InitRenamePanel()
    {
        if (Open(ref RenamePanel, "RenamePanel"))
        {
            RenamePanelManager = RenamePanel.AddComponent<RenamePanelManager>();
            RenamePanelManager.Init();
        }
    }
    public void InitRepairPanel()
    {
        if (Open(ref RepairPanel, "RepairPanel"))
        {
            RepairPanelManager = RepairPanel.AddComponent<RepairPanelManager>();
            RepairPanelManager.Init();
        }
    }
    public void InitSciencePanel()
    {
        if (Open(ref SciencePanel, "SciencePanel"))
        {
            SciencePanelManager = SciencePanel.AddComponent<SciencePanelManager>();
            SciencePanelManager.Init();
        }
    }
    public void InitSelectPanel()
    {
        if (Open(ref SelectPanel, "SelectPanel"))
        {
            SelectPanelManager = SelectPanel.AddComponent<SelectPanelManager>();
            SelectPanelManager.Init();
        }
        else
        {
            SelectPanelManager.SelectPanelctrl.Refresh();
        }
    }
    public void InitSelectServerPanel()
    {
        if (Open(ref SelectServerPanel, "SelectServerPanel"))
        {
            SelectServerPanelManager = SelectServerPanel.AddComponent<SelectServerPanelManager>();
            SelectServerPanelManager.Init();
        }
    }
    public void InitSetPanel()
    {
        if (Open(ref SetPanel, "SetPanel"))
        {
            SetPanelManager = SetPanel.AddComponent<SetPanelManager>();
            SetPanelManager.Init();
        }
        else
        {
            SetPanelManager.SetPanelctrl.Refresh();
        }
        // IsYd is cleared on every open of the settings panel, whether or not the panel was just
        // made.
        IsYd = false;
    }
    public void InitSleepPanel()
    {
        if (Open(ref SleepPanel, "SleepPanel"))
        {
            SleepPanelManager = SleepPanel.AddComponent<SleepPanelManager>();
            SleepPanelManager.Init();
        }
        // The sleep panel refreshes on every open, so it reflects the current state each time.
        SleepPanelManager.SleepPanelctrl.Refresh();
    }
    /// <summary>
    /// AdReward's case 7 calls StudyPanelctrl.ADStu, which needs the manager filled here.
    /// </summary>
    public void InitStudyPanel()
    {
        if (Open(ref StudyPanel, "StudyPanel"))
        {
            StudyPanelManager = StudyPanel.AddComponent<StudyPanelManager>();
            StudyPanelManager.Init();
        }
    }
    public void InitTalentPanel()
    {
        if (Open(ref TalentPanel, "TalentPanel"))
        {
            TalentPanelManager = TalentPanel.AddComponent<TalentPanelManager>();
            TalentPanelManager.Init();
        }
    }
    public void InitTaskPanel()
    {
        if (Open(ref TaskPanel, "TaskPanel"))
        {
            TaskPanelManager = TaskPanel.AddComponent<TaskPanelManager>();
            TaskPanelManager.Init();
        }
        else
        {
            TaskPanelManager.TaskPanelctrl.Refresh();
        }
    }
    /// <summary>
    /// Start calls this first, so it is the first panel on the Canvas.
    /// </summary>
    public void InitUpdatePanel()
    {
        if (Open(ref UpdatePanel, "UpdatePanel"))
        {
            UpdatePanelManager = UpdatePanel.AddComponent<UpdatePanelManager>();
            UpdatePanelManager.Init();
        }
    }
    public void InitWMapPanel()
    {
        if (Open(ref WMapPanel, "WMapPanel"))
        {
            WMapPanelManager = WMapPanel.AddComponent<WMapPanelManager>();
            WMapPanelManager.Init();
        }
        else
        {
            // A reopened world map calls NowPlayer instead of Init. It does not call Refresh.
            WMapPanelManager.WMapPanelctrl.NowPlayer();
        }
    }
    public void InitWhiteToPanel()
    {
        if (Open(ref WhiteToPanel, "WhiteToPanel"))
        {
            WhiteToPanelManager = WhiteToPanel.AddComponent<WhiteToPanelManager>();
            WhiteToPanelManager.Init();
        }
    }
}
