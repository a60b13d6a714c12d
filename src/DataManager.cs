/*
 * Holds every game data table as a public list and makes itself reachable through the static
 * _Instance, which Awake sets before the object is kept across scene loads. Awake loads the tables
 * and then sets the frame rate, so other scripts can read the lists once Awake has run.
 * LoadPanelManager, MainCameraNove, ResgisterItem and SciencePanelItem look up rows in these
 * lists, and LiMove reads the sunMove on the sun object. LetterGo adds a new mail to UiManager's
 * player data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;


public class DataManager : MonoBehaviour
{
    //包括所有的数据表
    public static DataManager _Instance;
    public List<AcctonModel> acc = new List<AcctonModel>();
    public List<GoodsModle> goods = new List<GoodsModle>();
    public List<TypeModle> type = new List<TypeModle>();
    public List<ServerEnter> server = new List<ServerEnter>();
    public List<achievement> ach = new List<achievement>();
    public List<Location> loca = new List<Location>();
    public List<Config> Object = new List<Config>();
    public List<button> btn = new List<button>();
    public List<BoxCli> boxcli = new List<BoxCli>();
    public List<Icon> icon = new List<Icon>();
    public List<Item> item = new List<Item>();
    public List<itemkind> itemkind = new List<itemkind>();
    public List<itemtype> itemtype = new List<itemtype>();
    public List<model> Model = new List<model>();
    public List<Attribute> attribute = new List<Attribute>();
    public List<Action> action = new List<Action>();
    public List<Cause> cause = new List<Cause>();
    public List<Drop> drop = new List<Drop>();
    public List<DropNpc> dropnpc = new List<DropNpc>();
    public List<Product> product = new List<Product>();
    public List<Structure> structure = new List<Structure>();
    public List<Ability> ability = new List<Ability>();
    public List<Relation> relation = new List<Relation>();
    public List<Map> map = new List<Map>();
    public List<MapProp> mapprop = new List<MapProp>();
    public List<MapPron> mappron = new List<MapPron>();
    public List<MapRandom> maprandom = new List<MapRandom>();
    public List<Data> Accdata = new List<Data>();
    public List<Scenery> scenery = new List<Scenery>();
    public List<Music> music = new List<Music>();
    public List<Suit> suit = new List<Suit>();
    public List<Car> car = new List<Car>();
    public List<Pet> pet = new List<Pet>();
    public List<Back> back = new List<Back>();
    public List<Weapon> weapon = new List<Weapon>();
    public List<Tool> tool = new List<Tool>();
    public List<Book> book = new List<Book>();
    public List<Tree> tree = new List<Tree>();
    public List<Prop> prop = new List<Prop>();
    public List<Level> level = new List<Level>();
    public List<Face> face = new List<Face>();
    public List<Convey> convey = new List<Convey>();
    public List<Toil> toil = new List<Toil>();
    public List<MakeGroup> makegroup = new List<MakeGroup>();
    public List<WorldNpc> worldnpc = new List<WorldNpc>();
    public List<Pedlar> pedlar = new List<Pedlar>();
    public List<Plot> plot = new List<Plot>();
    public List<Task> task = new List<Task>();
    public List<Language> language = new List<Language>();
    public List<Farm> farm = new List<Farm>();
    public List<Fish> fish = new List<Fish>();
    public List<Drama> drama = new List<Drama>();
    public List<ReBuild> rebuild = new List<ReBuild>();
    public List<WMap> wmap = new List<WMap>();
    public List<Matrix> matrix = new List<Matrix>();
    public List<MapReB> mapreb = new List<MapReB>();
    public List<Study> study = new List<Study>();
    public List<Talent> talent = new List<Talent>();
    public List<Improve> improve = new List<Improve>();
    public List<AbiType> abitype = new List<AbiType>();
    public List<Friend> friend = new List<Friend>();
    public List<FriendAsk> friendask = new List<FriendAsk>();
    public List<FriendShip> friendship = new List<FriendShip>();
    public List<FriendReply> friendreply = new List<FriendReply>();
    public List<PrayGods> praygods = new List<PrayGods>();
    public List<Guide> guide = new List<Guide>();
    public List<Inn> inn = new List<Inn>();
    public List<InnGuest> innguest = new List<InnGuest>();
    public List<InnOrder> innorder = new List<InnOrder>();
    public List<InnMenu> innmenu = new List<InnMenu>();
    public List<InnSug> innsug = new List<InnSug>();
    public List<InnWay> innway = new List<InnWay>();
    public List<Letter> letter = new List<Letter>();
    public List<Feed> feed = new List<Feed>();
    public List<NiuDan> niudan = new List<NiuDan>();
    public List<Family> family = new List<Family>();
    public List<Famwork> famwork = new List<Famwork>();
    /// <summary>
    /// The selected account row; none of the code here assigns it.
    /// </summary>
    public AcctonModel Curret;
    /// <summary>
    /// LiMove reads the sunMove component on this object to decide how bright its lights are.
    /// </summary>
    public GameObject sun;
    /// <summary>
    /// Only 45 and 60 are honoured; any other value, including the default 0, gives 30 frames per
    /// second.
    /// </summary>
    public int Fps;
    /// <summary>
    /// Awake assigns _Instance before Init, then loads the tables, so the data is ready before any
    /// Start method reads it.
    /// </summary>
    void Awake()
    {
        _Instance = this;
        DontDestroyOnLoad(gameObject);
        Init();
        if (Fps == 45)
        {
            UnityEngine.Application.targetFrameRate = 45;
        }
        else if (Fps == 60)
        {
            UnityEngine.Application.targetFrameRate = 60;
        }
        else
        {
            UnityEngine.Application.targetFrameRate = 30;
        }
    }
    /// <summary>
    /// Passes the level of the first archive entry, AcctonArchive[0], to the TDGADemoScript on this
    /// same GameObject.
    /// </summary>
    public void LvUp()
    {
        gameObject.GetComponent<TDGADemoScript>().LvUp(UiManager._Instance.playerdata.AcctonArchive[0].LV);
    }
    public void SetName(string name)
    {
        gameObject.GetComponent<TDGADemoScript>().SetName(name);
    }
    /// <summary>
    /// Fills each list from its table Resources/Data/&lt;list name&gt;.json, and the accounts from
    /// Accout.txt when the file exists.
    /// </summary>
    public void Init()
    {
        // GetFields() with no flags returns every public field, static ones included, not only the
        // lists. A table is loaded only when a TextAsset exists under exactly the field's name,
        // and fields with no table keep their current value.
        foreach (FieldInfo list in GetType().GetFields())
        {
            TextAsset table = Resources.Load<TextAsset>("Data/" + list.Name);
            if (table != null)
            {
                // Deserializes into the field's declared type, so a table's JSON must match that
                // field's element type.
                list.SetValue(this, JsonConvert.DeserializeObject(table.text, list.FieldType));
            }
        }
        // Runs after the table loop, so a present Accout.txt replaces anything loaded into acc
        // from Data/acc.
        string accounts = Tools.LoadFile("Accout.txt");
        if (accounts != null)
        {
            acc = JsonConvert.DeserializeObject<List<AcctonModel>>(accounts);
        }
    }
    /// <summary>
    /// 发信: one of the inn's orders (an innmenu row; Id 0 is no letter to the Mail panel) comes
    /// to the mailbox unread, with an order number of its own past every one held (1 marks the
    /// trader's goods, TuanGo.Huoqu).
    /// </summary>
    public void LetterGo()
    {
        // Needs at least one innmenu row with a non-zero Id. With none, ids is empty,
        // Random.Range(0, 0) returns 0, and ids[0] throws ArgumentOutOfRangeException.
        List<int> ids = new List<int>();
        for (int i = 0; i < innmenu.Count; i++)
        {
            if (innmenu[i].Id != 0)
            {
                ids.Add(innmenu[i].Id);
            }
        }
        MailData mail = new MailData();
        // The int overload of Random.Range excludes its upper bound, so every collected Id can be
        // picked.
        mail.Id = ids[Random.Range(0, ids.Count)];
        mail.state = 0;
        mail.orderNum = 2;
        // Raises the number above the largest one already held. For example, held orderNums 1, 5
        // and 3 give 6. With no mail held, the number stays 2.
        for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++)
        {
            if (UiManager._Instance.playerdata.maildata[i].orderNum >= mail.orderNum)
            {
                mail.orderNum = UiManager._Instance.playerdata.maildata[i].orderNum + 1;
            }
        }
        UiManager._Instance.playerdata.maildata.Add(mail);
    }
}
