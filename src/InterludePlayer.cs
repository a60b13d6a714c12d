/*
 * Plays a scripted scene when the player walks into this trigger, then hands control back.
 * OnTriggerEnter matches the object's name against a DataManager plot Area. Unless the player
 * already holds that plot Id, it resets state, disables the collider and calls Order, which loads
 * the scene's first Step into temp. LateUpdate then waits until TotalTime reaches NT. Sort runs
 * the drama row for (der, temp) through DramaOrder, sets NT from the next row and counts temp
 * down. When temp reaches zero the player is rebuilt, the plot Id is saved in playerdata and the
 * trigger destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class InterludePlayer : MonoBehaviour
{
    public bool boss;
    public bool opentalk;
    public int talknum;
    public int talkid;
    public bool gameend;
    public bool isPlot;
    /// <summary>
    /// Step of the drama row to run next. It starts at the scene's first Step and Sort lowers it by
    /// one per row, so zero means the scene has finished.
    /// </summary>
    public int temp;
    /// <summary>
    /// Seconds since the scene started. It is not reset between steps, so NT is compared against
    /// time from the start of the scene, not time since the last step.
    /// </summary>
    public float TotalTime;
    /// <summary>
    /// Plot Id of the scene being played. Sort uses it to pick the drama rows, and it is saved as
    /// the finished PlayerPloat ID at the end.
    /// </summary>
    private int der;
    /// <summary>
    /// Steps gathered by Order; temp is set to their largest value.
    /// </summary>
    public List<int> NumberStep = new List<int>();

    /// <summary>
    /// Objects spawned by ObjType 4 rows, keyed by their Name, so that later rows can move, turn,
    /// face or destroy them by name.
    /// </summary>
    public Dictionary<string, GameObject> Body = new Dictionary<string, GameObject>();

    /// <summary>
    /// TotalTime at which the next step fires. Order sets it to zero so the first step runs on the
    /// next LateUpdate.
    /// </summary>
    public float NT;
    // Start is called before the first frame update
    void Start()
    {
        // If the current record already holds this trigger's scene as finished, this trigger
        // removes itself before the player can enter it.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                List<PlayerPloat> played = DataManager._Instance.Curret.AcctonData[i].PlayerPlot;
                if (DataManager._Instance.plot.Exists(p => p.Area == gameObject.name && played.Exists(k => k.ID == p.Id)))
                {


                    Destroy(gameObject);
                }
                // Only the record whose Id equals AcctonDataId is checked, and the loop stops
                // there whether or not the trigger was removed.
                break;
            }
        }
    }

    /// <summary>
    /// Clears all scene state, including the Body name table, so a new scene starts without objects
    /// or steps from an earlier one. OnTriggerEnter calls it before Order.
    /// </summary>
    public void Init()
    {
        boss = false;
        opentalk = false;
        talknum = 0;
        talkid = 0;
        gameend = false;
        isPlot = false;
        temp = 0;
        TotalTime = 0;
        der = 0;
        NT = 0;
        Body.Clear();
        NumberStep.Clear();
    }
    // Update is called once per frame
    void LateUpdate()
    {
        // Nothing runs until Order sets isPlot. The object is destroyed when the scene ends, so
        // nothing clears the flag.
        if (isPlot) 
        {
            TotalTime += Time.deltaTime;
            // Example: the first step runs at once with NT 0. If the next row's BoTime is 3, the
            // following step waits until 3 seconds after the scene began.
            if (TotalTime >= NT)
            {
                // Example: a scene whose first row has Step 3 runs steps 3, 2 and 1 on successive
                // deadlines. NT then stays at the last value set, which TotalTime has already
                // passed, so the next frame finds temp zero and ends the scene.
                if (temp != 0)
                {
                    if (UiManager._Instance.isWhetherAttack)
                    {
                        // isWhetherAttack is cleared before each step, as OnTriggerEnter also does
                        // at the start. While it is false, LuoShi throws nothing.
                        UiManager._Instance.isWhetherAttack = false;
                    }
                    Sort(der, temp);
                }
                else
                {
                    UiManager._Instance.InitMainPanel();
                    // The scene's player is moved to the origin and destroyed; play carries on with a
                    // player made where the scene left it, as UiManager.SetUp makes one.
                    Vector3 place = UiManager._Instance.player.transform.position;
                    UiManager._Instance.player.gameObject.transform.position = Vector3.zero;
                    Destroy(UiManager._Instance.player.gameObject);
                    UiManager._Instance.player = Tools.PlayerGenerate(place);
                    // The rebuilt player shows its Car child when isplayerMount is 1 and its Body
                    // child otherwise.
                    UiManager._Instance.player.transform.Find(UiManager._Instance.isplayerMount == 1 ? "Car" : "Body").gameObject.SetActive(true);
                    // The new PlayerMoveAi gets the main panel's joystick before its Init runs.
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().end = UiManager._Instance.MainPanel.transform.Find("Bg/Joystick").GetComponent<Joystick>();
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().Init();
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Joystick();
                    // Mission "0" is reported completed and "1" begun every time a scene ends,
                    // whichever scene it was.
                    TDGAMission.OnCompleted("0");
                    TDGAMission.OnBegin("1");
                    // Storing der in playerdata.PlayerPlot makes OnTriggerEnter return early for
                    // this plot Id if the player meets another trigger with the same Area.
                    PlayerPloat playerPloat = new PlayerPloat();
                    playerPloat.ID = der;
                    UiManager._Instance.playerdata.PlayerPlot.Add(playerPloat);
                    // Destroying the trigger stops LateUpdate, so the ending branch runs once.
                    Destroy(gameObject);
                }
            }
        } 

    }

    /// <summary>
    /// 剧情使用的相关面板的打开关闭
    /// </summary>
    public void PanelOpen()
    {
        UiManager._Instance.InitMainPanel();
        
    }
    public void PanelOperation()
    {
        // Hides the MakePanel object only; nothing here shows it again.
        UiManager._Instance.MakePanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 对话
    /// </summary>
    public void Dialogue()
    {

    }
    /// <summary>
    /// 生成NPC或怪
    /// </summary>
    public void NpcAndEnemy()
    {

    }
    /// <summary>
    /// 剧情音乐
    /// </summary>
    public void Music()
    {

    }
    /// <summary>
    /// 剧情结束回血
    /// </summary>
    public void Recover()
    {

    }


    private void OnTriggerEnter(Collider other)
    {
        // Only a collider tagged Role and named Player starts a scene; other Role objects are
        // ignored.
        if (other.tag == "Role")
        {
            if (other.gameObject.transform.name == "Player")
            {
                // These two flags are set back only on the early return below. If no plot row has
                // this Area, they stay as set here.
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                Camera.main.GetComponent<ScaleAndMove>().istrue = true;
                for (int i = 0; i < DataManager._Instance.plot.Count; i++)
                {

                    // Only the first plot row whose Area equals this object's name is used; the
                    // break below ends the search.
                    if (DataManager._Instance.plot[i].Area == gameObject.name)
                    {

                        for (int j = 0; j < UiManager._Instance.playerdata.PlayerPlot.Count; j++)
                        {

                            if (UiManager._Instance.playerdata.PlayerPlot[j].ID == DataManager._Instance.plot[i].Id)
                            {
                                Camera.main.GetComponent<ScaleAndMove>().istrue = false;
                                UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = true;
                                return;
                            }
                        }
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
                        UiManager._Instance.isWhetherAttack=false;
                        Init();
                        // Disabling the BoxCollider keeps the trigger from starting the scene a
                        // second time while it plays.
                        gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Back();
                        // der must be set before LateUpdate calls Sort, which reads it as the
                        // scene Id.
                        der = (DataManager._Instance.plot[i].Id);
                        Order(DataManager._Instance.plot[i].Id);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reads the Step of the first drama row with Id str into NumberStep, so temp becomes that
    /// Step. If no row has this Id, NumberStep stays empty and temp stays 0, and the first
    /// LateUpdate ends the scene at once.
    /// </summary>
    public void Order(int str)
    {
        for (int j = 0; j < DataManager._Instance.drama.Count; j++)
        {
            if (DataManager._Instance.drama[j].Id == str)
            {
                NumberStep.Add(DataManager._Instance.drama[j].Step);
                break;
            }
        }
        if (null != NumberStep)
        {
            for (int k = 0; k < NumberStep.Count; k++)
            {
                if (temp < NumberStep[k])
                {
                    temp = NumberStep[k];
                }
            }
            isPlot = true;
            NT = 0;
        }
        else
        {
            Debug.Log("数据错误");
        }
    }
    /// <summary>
    /// 这里要布置按顺序执行
    /// </summary>
    /// <param name="str"></param>
    public void Sort(int id,int str)
    {
        // Searches the whole drama list for the row with this scene Id and Step, and only the
        // first match runs. temp is lowered only when a row is found.
        for(int i = 0; i < DataManager._Instance.drama.Count; i++)
        {
            if(DataManager._Instance.drama[i].Id==id && DataManager._Instance.drama[i].Step == str)
            {
                DramaOrder(DataManager._Instance.drama[i]);
                // The next row's BoTime is read as the elapsed time for the following step, so the
                // rows of a scene must sit in the list in step order; after the scene's last row NT
                // is left as it is.
                if (i + 1 < DataManager._Instance.drama.Count && DataManager._Instance.drama[i + 1].Id == id)
                {
                    NT = DataManager._Instance.drama[i+1].BoTime;
                }
                // Lowering temp here makes the next deadline look for Step temp minus one.
                temp--;
                break;
            }
        }
    }

    /// <summary>
    /// Runs one drama row by ObjType: 0 does nothing, 1 acts on the player, 2 on a named Body
    /// object, 3 on the main camera, 4 spawns an NPC into Body and 5 destroys one. Other values do
    /// nothing. Move and Turn hold x,y,z text read by SiteMove.
    /// </summary>
    public void DramaOrder(Drama am)
    {
        switch (am.ObjType)
        {
            case 0:
                break;
            case 1:
                // Speak 0 means the row has no line to show.
                if (am.Speak != 0)
                {
                    Tools.HinSpeakPanel(UiManager._Instance.player, am.Speak);
                }
                if (am.Move != null)
                {
                    Debug.Log("22");
                    Vector3 moveXyz = SiteMove(am.Move);
                    // MSpeed 0 places the player at the point at once. Otherwise PlayerMoveAi is
                    // given the point and speed and started with plot().
                    if (am.MSpeed == 0)
                    {
                        Debug.Log("1");
                        UiManager._Instance.player.gameObject.transform.position = moveXyz;
                    }
                    else
                    {
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().destination = moveXyz;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().speedplot = am.MSpeed;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().plot();
                    }
                }
                if (am.Turn != null)
                {
                    Vector3 turnXyz = SiteMove(am.Turn);
                    if (am.TSpeed == 0)
                    {
                        UiManager._Instance.player.gameObject.transform.localEulerAngles = turnXyz;
                    }
                    else
                    {
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Rotdestination = turnXyz;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Rotspeedplot = am.MSpeed;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Rotplot();
                    }
                }
                // Look names a Body entry, and the player is turned to face that object.
                if (am.Look != null)
                {

                    GameObject lookplay = Body[am.Look];

                    if (lookplay != null)
                    {
                        UiManager._Instance.player.transform.LookAt(lookplay.transform);
                    }
                }
                if (am.Thing != 0)
                {
                    GoThing(am.Thing);
                }
                break;
            case 2:
            {
                GameObject UseNpc = Body[am.Name];//获取对象

                // A Body entry whose object an ObjType 5 row destroyed compares equal to null
                // under Unity's object equality. The row then logs and returns without running its
                // Thing.
                if (UseNpc == null)
                {
                    Debug.Log("没找到");
                    return;
                }

                if (am.Speak != 0)
                {
                    Tools.HinSpeakPanel(UseNpc, am.Speak);
                }

                if (am.Move != null)
                {
                    Vector3 moveXyz = SiteMove(am.Move);
                    if (am.MSpeed == 0)
                    {
                        UseNpc.transform.position = moveXyz;
                    }
                    else
                    {
                        UseNpc.GetComponent<NpcMoveAi>().destination = moveXyz;
                        UseNpc.GetComponent<NpcMoveAi>().speedplot = am.MSpeed;
                        UseNpc.GetComponent<NpcMoveAi>().plot();
                    }

                }
                if (am.Turn != null)
                {
                    Vector3 turnXyz = SiteMove(am.Turn);
                    if (am.TSpeed == 0)
                    {
                        UseNpc.transform.localEulerAngles = turnXyz;
                    }
                    else
                    {
                        UseNpc.GetComponent<NpcMoveAi>().Rotdestination = turnXyz;
                        UseNpc.GetComponent<NpcMoveAi>().Rotspeedplot = am.MSpeed;
                        UseNpc.GetComponent<NpcMoveAi>().Rotplot();
                    }
                }
                if (am.Look != null)
                {
                    GameObject lookplay;
                    // Look "Player" targets the current player instead of a Body entry.
                    if (am.Look == "Player")
                    {
                        lookplay = UiManager._Instance.player;
                        UseNpc.transform.LookAt(lookplay.transform);
                    }
                    else
                    {
                        lookplay = Body[am.Look];
                       
                        if (lookplay != null)
                        {
                            UseNpc.transform.LookAt(lookplay.transform);
                        }
                    }
                }
                if (am.Thing != 0)
                {
                    GoThing(am.Thing);
                }
                break;
            }
            case 3:
                //需要父物体Camera（有Jiao子物体）
                if (am.Move != null)
                {
                    // Camera moves always go through ScaleAndMove, even when MSpeed is zero.
                    Vector3 moveXyz = SiteMove(am.Move);
                    Camera.main.GetComponent<ScaleAndMove>().destination = moveXyz;
                    Camera.main.GetComponent<ScaleAndMove>().speedplot = am.MSpeed;
                    Camera.main.GetComponent<ScaleAndMove>().isPlot=true;
                }
                if (am.Turn != null)
                {
                    Vector3 turnXyz = SiteMove(am.Turn);
                    // Here Turn is a point to look at, not angles. With TSpeed 0 the camera turns
                    // toward it at once.
                    if (am.TSpeed == 0)
                    {
                        Camera.main.transform.LookAt(turnXyz);
                    }
                    else
                    {

                        Camera.main.GetComponent<ScaleAndMove>().Rotdestination = turnXyz;
                        Camera.main.GetComponent<ScaleAndMove>().Rotspeedplot = am.MSpeed;
                        Camera.main.GetComponent<ScaleAndMove>().RotisPlot = true;

                    }
                }
                if (am.Thing != 0)
                {
                    GoThing(am.Thing);
                }
                break;
            case 4:
                if (am.Move != null)
                {
                    // An NPC is spawned only when Move gives its position. Turn, when present,
                    // gives its rotation angles, which otherwise default to zero.
                    Vector3 moveXyz = SiteMove(am.Move);
                    Vector3 turnYXZ = new Vector3(0,0,0);
                    if(am.Turn != null)
                    {
                        turnYXZ = SiteMove(am.Turn);
                    }
                    GameObject UseNpc = Tools.GenerateTWO(1, am.NpcId, moveXyz, turnYXZ.x, turnYXZ.y, turnYXZ.z, 
                         UiManager._Instance.WeaponRig,UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj);
                    UseNpc.name = am.Name;
                    UseNpc.transform.name = am.Name;
                    // If the name is already in Body, the new object is still spawned, but the
                    // entry keeps pointing at the earlier one.
                    if (!Body.ContainsKey(am.Name))
                    {
                        Body.Add(am.Name, UseNpc);
                    }
                }
                if (am.Thing != 0)
                {
                    GoThing(am.Thing);
                }
                break;
            case 5:
                // The Body entry remains after Destroy, so later rows naming it find a destroyed
                // object.
                GameObject kowSeNpc = Body[am.Name];
                if (kowSeNpc != null)
                {
                    Destroy(kowSeNpc);
                }
                if (am.Thing != 0)
                {
                    GoThing(am.Thing);
                }
                break;
        }
    }

    /// <summary>
    /// 点移动解析
    /// </summary>
    /// <param name="end"></param>
    /// <returns></returns>
    public Vector3 SiteMove(string end)
    {//移动
        // Parses text such as "21,2,35" into (21, 2, 35). Each part goes through int.Parse, so a
        // decimal such as "1.5" throws a FormatException, and fewer than three parts throw an
        // IndexOutOfRangeException.
        Vector3 vec;
        vec = new Vector3();
        string[] xyz = end.Split(',');
        vec.x = int.Parse(xyz[0]);
        vec.y = int.Parse(xyz[1]);
        vec.z = int.Parse(xyz[2]);
        return vec;
    }
    /// <summary>
    /// 额外执行
    /// </summary>
    /// <param name="ThingID"></param>
    public void GoThing(int ThingID)
    {
        // ThingID 1 opens the guide panel, 2 hides its Move object and calls Over, 5 shows Move
        // and 6 hides it. Any other value does nothing.
        switch (ThingID)
        {
            case 1://滑动显示
                UiManager._Instance.InitGuidePanel();
                break;
            case 2://滑动取消
                UiManager._Instance.GuidePanelManager.GuidePanelview.Move.SetActive(false);
                UiManager._Instance.GuidePanelManager.GuidePanelctrl.Over();
                break;
            case 5://药瓶提示
                    UiManager._Instance.GuidePanelManager.GuidePanelview.Move.SetActive(true);
                break;
            case 6://药瓶提示
                UiManager._Instance.GuidePanelManager.GuidePanelview.Move.SetActive(false);
                break;
        }
    }

}
