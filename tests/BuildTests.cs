/*
 * xUnit tests that drive the game through command strings given to Play.Run, then assert on the
 * save in Play.Save0, on objects found by scene path and on the hint text. Every test starts from
 * Enter, and each one's using block disposes its Play at the end. The static helpers build the
 * commands: Goods and Bar turn an item id or a button type into a click under the build panel,
 * Walk turns a world offset into a joystick touch, and Place chains them into a whole placement.
 * Most tests end with NoErrors, which checks Engine.Errors.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Build mode, generated buildings and NPCs, ships and the moving scenery.</summary>
public class BuildTests
{
    /// <summary>
    /// Ends in a slash so that a child name can be appended directly, as in B + "BackBtn".
    /// </summary>
    const string B = "Canvas/BuildPanel/Bg/";
    /// <summary>
    /// Goods(701) gives "click Canvas/BuildPanel/Bg/GoodsView/Viewport/Content/701", because the
    /// goods cell is found by using the item id as its name.
    /// </summary>
    static string Goods(int id) { return "click " + B + "GoodsView/Viewport/Content/" + id; }
    /// <summary>
    /// The tests below pair type 1 with placing, 2 with removal, 3 with a 90-degree turn and 4 with
    /// a countdown on the selected building.
    /// </summary>
    static string Bar(int type) { return "click " + B + "ObjBtnBox/" + type; }
    /// <summary>
    /// A property, so every read returns the hint text as it stands after the last Run, not a value
    /// captured earlier.
    /// </summary>
    static string Hint { get { return UiManager._Instance.TsTe.text; } }
    /// <summary>
    /// Every test begins here with a new Play. The two-second wait runs inside the same Run as the
    /// click, before the caller asserts anything.
    /// </summary>
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    /// <summary>Quits and starts again from the save.</summary>
    static void Restart(Play p)
    {
        // Reuses p, so the test's using block still owns and disposes the one Play after the
        // restart.
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
    }
    /// <summary>The teleport point to the open sea (matrix row 503) takes the player to Map201.</summary>
    static void ToSea(Play p)
    {
        // InitMatrixPanel is sent first so the list exists before the click. FindIndex is
        // zero-based, so +1 gives the index the path uses: if row 503 sits at index 2, the click
        // goes to MatrixItem(Clone)[3]. If no row has Id 503, FindIndex gives -1 and the selector
        // becomes [0].
        p.Run("send GameManager InitMatrixPanel", "click Canvas/MatrixPanel/Bg/Content/MatrixItem(Clone)[" + (DataManager._Instance.matrix.FindIndex(m => m.Id == 503) + 1) + "]", "wait 2");
    }
    /// <summary>The stick held so that the player walks dx, dz in the world.</summary>
    internal static string Walk(float dx, float dz)
    {
        // Rotating by the negative camera yaw turns a world offset into stick axes relative to the
        // camera, so the same call walks the same world direction whatever way the camera faces.
        Vector3 v = Quaternion.Euler(0, -Camera.main.transform.eulerAngles.y, 0) * new Vector3(dx, 0, dz);
        // The first two numbers are the unit direction and the third is the length over 5. With
        // the camera at yaw 0, Walk(-8, 8) gives "touch joystick -0.7071 0.7071 2.2627". Invariant
        // formatting keeps a dot as the decimal mark. A zero offset divides by zero and yields
        // NaN.
        return FormattableString.Invariant($"touch joystick {v.x / v.magnitude} {v.z / v.magnitude} {v.magnitude / 5}");
    }
    /// <summary>Walks off the start, places item id there in build mode and leaves build mode.</summary>
    internal static string[] Place(int id)
    {
        // Returned as an array so a test can pass it straight to p.Run as its list of commands, as
        // p.Run(Place(702)) does.
        return new[] { Walk(-8, 8), "send Canvas/MainPanel BuildPanel", Goods(id), "wait 0.5", Bar(1), "wait 0.5", "click " + B + "BackBtn" };
    }
    /// <summary>No script threw, but for the offline-earnings panel a second start may open (not part of these jobs).</summary>
    static void NoErrors() { Assert.Empty(Engine.Errors.FindAll(e => !e.StackTrace.Contains("InitInventoryPanel"))); }
    /// <summary>
    /// BuildD[n] picks the n-th object named BuildD, so Footprint(2) is the second fence placed.
    /// </summary>
    static BuildingSize Footprint(int n) { return UnityPlayer.Find("BuildD[" + n + "]/BuildingSize").GetComponent<BuildingSize>(); }
    /// <summary>
    /// Passes when the two points are at most by apart: 0.01 by default, widened to 0.1 for the
    /// sailing ship.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float by = 0.01f) { Assert.InRange(Vector3.Distance(expected, actual), 0, by); }

    [Fact]
    public void PlacedFenceIsRedWhereBlockedTurnsAndStandsAfterALoad()
    {
        using var p = Enter();
        p.Run(Walk(-8, 8));
        // Read after the walk so that the first fence's saved x and z can be compared with the
        // player's feet, and its saved y with 0.
        Vector3 feet = UiManager._Instance.player.transform.position;
        p.Run("send Canvas/MainPanel BuildPanel", Goods(701), "wait 0.5", Bar(1), "wait 0.5");
        Assert.True(UiManager._Instance.isBuild);
        Near(new Vector3(feet.x, 0, feet.z), new Vector3(Play.Save0.PlayerArchitecture[0].x, Play.Save0.PlayerArchitecture[0].y, Play.Save0.PlayerArchitecture[0].z));
        // A second fence at the same spot overlaps the first. Its footprint is marked not OK,
        // coloured (0.7, 0, 0, 0.9), and hint 735 is shown.
        p.Run(Goods(701), "wait 0.2", Bar(1));
        Assert.False(Footprint(2).isOK);
        Assert.Equal(new Color(0.7f, 0, 0, 0.9f), Footprint(2).GetComponent<Renderer>().material.color);
        Assert.Equal(Tools.StrHin(735), Hint);
        // Drags from screen point (640, 360) to (500, 300) over 0.5 s to move the fence off the
        // first. It is then turned with type 3 and placed with type 1 before Back.
        p.Run("touch 640 360 500 300 0.5", "wait 0.2", Bar(3), Bar(1), "wait 0.5", "click " + B + "BackBtn");
        Assert.True(Footprint(2).isOK);
        Assert.Equal(2, Play.Save0.PlayerArchitecture.Count);
        // With an int third argument, xUnit rounds both values to that many decimal places, so the
        // turn must come to 90.0 at one place.
        Assert.Equal(90, Play.Save0.PlayerArchitecture[1].Roty, 1);
        Assert.False(UiManager._Instance.isBuild);
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        Restart(p);
        // After the restart, the loaded fence keeps the saved 90-degree turn.
        Assert.Equal(90, UnityPlayer.Find("BuildD[2]").transform.eulerAngles.y, 1);
        // Dragged, then given up with Back: it stays where it was saved.
        Vector3 saved = UnityPlayer.Find("BuildD[2]").transform.position;
        p.Run("send Canvas/MainPanel BuildPanel", "click BuildD[2]/Build", "wait 0.5", "touch 640 360 500 300 0.5", "click " + B + "BackBtn", "wait 0.1");
        Near(saved, UnityPlayer.Find("BuildD[2]").transform.position);
        // Selecting the fence and pressing type 2 removes it: the save drops to one entry,
        // BuildD[2] is gone and the 701 cell's Num reads 1/5.
        p.Run("send Canvas/MainPanel BuildPanel", "click BuildD[2]/Build", "wait 0.5", Bar(2), "wait 0.5");
        Assert.Single(Play.Save0.PlayerArchitecture);
        Assert.Null(UnityPlayer.Find("BuildD[2]"));
        Assert.Equal("1/5", Play.Text(B + "GoodsView/Viewport/Content/701/Num"));
        NoErrors();
    }

    [Fact]
    public void BuildingCostsItsMaterialsAndIsRefusedWithoutThem()
    {
        using var p = Enter();
        // Before any materials are given, the place click shows hint 524 and saves nothing.
        p.Run(Walk(-8, 8), "send Canvas/MainPanel BuildPanel", Goods(702), "wait 0.5", Bar(1));
        Assert.Equal(Tools.StrHin(524), Hint);
        Assert.Empty(Play.Save0.PlayerArchitecture);
        // With 5 of prop 1 the placement goes through and leaves 2, so this building costs 3. The
        // stored counts for 702 and for type 701 both become 1.
        Play.Save0.AcctonProp[1].Quantity = 5;
        p.Run(Bar(1), "wait 0.5");
        Assert.Equal(2, Tools.PropNum(1));
        Assert.Equal(1, Play.Save0.PlayerStorageNumber.Single(s => s.Id == 702).Number);
        Assert.Equal(1, Play.Save0.PlayerTypeStorageNumber.Single(s => s.Id == 701).Number);
        Assert.Equal("1/5", Play.Text(B + "GoodsView/Viewport/Content/702/Num"));
        // Selecting the new building and pressing type 4 starts its clock, and a CountDownBtn
        // appears under that button.
        p.Run("click BuildD/Build", "wait 0.5", Bar(4));
        Assert.True(Play.Find("BuildD/Build").GetComponent<ObjectControlManager>().isClock);
        Assert.NotNull(Play.Find(B + "ObjBtnBox/4/CountDownBtn"));
        NoErrors();
    }

    [Fact]
    public void ACostPaidFromTheOwnRowAndACellStackKeepsTheRowAndDropsTheEmptiedStack()
    {
        using var p = Enter();
        // Row 1 holds 2, and a second row with the same Id holds 1 with Num 1. Paying 3 takes 2
        // from row 1 and 1 from the stack. That leaves row 1 at 0 with its Id kept, and no row
        // with Num above 0.
        Play.Save0.AcctonProp[1].Quantity = 2;
        Play.Save0.AcctonProp.Add(new AcctonProp { Id = 1, Quantity = 1, Num = 1 });
        p.Run(Place(702));
        Assert.Equal(1, Play.Save0.PlayerStorageNumber.Single(s => s.Id == 702).Number);
        Assert.Equal(0, Play.Save0.AcctonProp[1].Quantity);
        Assert.DoesNotContain(Play.Save0.AcctonProp, r => r.Num > 0);
        Assert.Equal(1, Play.Save0.AcctonProp[1].Id);
    }

    [Fact]
    public void LeavingBuildModeDropsAnUnpaidPreview()
    {
        using var p = Enter();
        // The tab path is quoted because "Scroll View" contains a space. Selecting 703 shows a
        // preview whose roof renderer is off.
        p.Run("send Canvas/MainPanel BuildPanel", "click \"" + B + "Scroll View/Viewport/BtnContent/702\"", Goods(703), "wait 0.2");
        Assert.False(Play.Find("BuildD/Build/Roof").GetComponent<MeshConceal>().GetComponent<Renderer>().enabled);
        // Back before any place click removes the preview and saves nothing, and the player's Find
        // sphere collider ends up enabled.
        p.Run("click " + B + "BackBtn", "wait 0.1");
        Assert.Null(Play.Find("BuildD"));
        Assert.Empty(Play.Save0.PlayerArchitecture);
        Assert.True(UiManager._Instance.player.transform.Find("Find").GetComponent<SphereCollider>().enabled);
        // Reopening the panel shows the goods list with 703 but no ObjBtnBox.
        p.Run("send Canvas/MainPanel BuildPanel");
        Assert.Null(Play.Find(B + "ObjBtnBox"));
        Assert.NotNull(Play.Find(B + "GoodsView/Viewport/Content/703"));
        NoErrors();
    }

    [Fact]
    public void BoughtBuildingAppearsWithItsEffectShowsItsNameAndStandsAfterALoad()
    {
        using var p = Enter();
        // One click on Bu puts the next building under Broot/0 with a BuiChu and spawns fazhen002
        // with a Fazhen.
        p.Run("click Canvas/MainPanel/Bg/Bu");
        Assert.NotNull(Play.Find("Broot/0").GetComponent<BuiChu>());
        Assert.NotNull(Play.Find("fazhen002(Clone)").GetComponent<Fazhen>());
        // After walking toward (20, 10) and waiting, the building's name label reads Guest Room.
        p.Run(Walk(20, 10), "wait 0.6");
        Assert.Equal("Guest Room", Play.Text("Broot/0/ND/NBack/NameShow"));
        Restart(p);
        // After the restart, the loaded building carries BuildAi Id 2 at unit scale.
        Assert.Equal(2, Play.Find("Broot/0").GetComponent<BuildAi>().Id);
        Assert.Equal(Vector3.one, Play.Find("Broot/0").transform.localScale);
        NoErrors();
    }

    [Fact]
    public void VillagerStandsAsItsRowSaysAndStrolls()
    {
        using var p = Enter();
        Transform v = Play.Find("Villager(Clone)").transform;
        // Placed from its data row: position (66, 0, 44), yaw 90 and resource ID 701.
        Assert.Equal(new Vector3(66, 0, 44), v.position);
        Assert.Equal(90, v.eulerAngles.y, 1);
        Assert.Equal(701, v.GetComponent<MapResN>().ID);
        Assert.Equal("Villager", Tools.StrHin(v.GetComponent<NpcMoveAi>().Name));
        p.Run("wait 20");
        Assert.NotEqual(new Vector3(66, 0, 44), v.position);
        // After 20 s it has moved, but it ends within 4.25 of where it started.
        Assert.InRange(Vector3.Distance(new Vector3(66, 0, 44), v.position), 0, 4.25f);
        NoErrors();
    }

    [Fact]
    public void SailingOutTheEnemyShipAttacksAndAVolleyCostsGold()
    {
        using var p = Enter();
        ToSea(p);
        Assert.Equal("Map201", SceneManager.GetActiveScene().name);
        Transform ship = Play.Find("Ship").transform, enemy = Play.Find("PirateShip(Clone)").transform;
        // Cloud3's height is read before a one-second wait, so a rise over time can be shown.
        float cloud = Play.Find("Cloud3").transform.position.y;
        p.Run("wait 1");
        Assert.True(Play.Find("Cloud3").transform.position.y > cloud);
        // After GoSail and 17.5 s, the player rides as a child of the ship, the ship is within 0.1
        // of (10, 2, 10) and the main panel is hidden.
        p.Run("send Ship GoSail", "wait 17.5");
        Assert.Same(ship, UiManager._Instance.player.transform.parent);
        Near(new Vector3(10, 2, 10), ship.position, 0.1f);
        Assert.Null(Play.Find("Canvas/MainPanel"));
        // The pirate's target is the player, it has left (14, 0, 4), and a type 3 trajectory
        // exists.
        Assert.Same(UiManager._Instance.player, enemy.GetComponent<HdShip>().GO);
        Assert.NotEqual(new Vector3(14, 0, 4), enemy.position);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Trajectory>(), t => t.Type == 3);
        HdShip pirate = enemy.GetComponent<HdShip>();
        // The pirate starts with the HP of attribute row 151.
        Assert.Equal(DataManager._Instance.attribute.Single(a => a.Id == 151).HP, pirate.HP);
        // The first volley, 1.5 s later, leaves gold at 98 and fires a type 4 trajectory.
        p.Run("wait 1.5", "send Ship ShipAtt", "wait 0.3");
        Assert.Equal(98, Play.Save0.AcctonArchive[0].Gold);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Trajectory>(), t => t.Type == 4);
        // Shells that reach the pirate's hull hit it, until it sinks.
        for (int i = 0; i < 10 && pirate.HP > 0; i++) p.Run("wait 3.3", "send Ship ShipAtt");
        p.Run("wait 1.5");
        Assert.True(pirate.HP <= 0 && enemy.GetComponent<EnemyMoveAi>().chuan);
        // BackSail and 20 s unparent the player, return the ship to within 0.1 of (60, 0, 54) and
        // bring the main panel back.
        p.Run("send Ship BackSail", "wait 20");
        Assert.Null(UiManager._Instance.player.transform.parent);
        Near(new Vector3(60, 0, 54), ship.position, 0.1f);
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        NoErrors();
    }

    [Fact]
    public void TheCannonsRefuseWhileReloadingOrShortOfGold()
    {
        using var p = Enter();
        ToSea(p);
        // Two shots back to back: only the first is paid, leaving 98 gold, and the second gives
        // hint 761.
        p.Run("send Ship ShipAtt", "send Ship ShipAtt");
        Assert.Equal(Tools.StrHin(761), Hint);
        Assert.Equal(98, Play.Save0.AcctonArchive[0].Gold);
        // After 3.5 s the cannons can fire again, but with 2 gold the shot is refused with hint
        // 762 and nothing is taken.
        Play.Save0.AcctonArchive[0].Gold = 2;
        p.Run("wait 3.5", "send Ship ShipAtt");
        Assert.Equal(Tools.StrHin(762), Hint);
        Assert.Equal(2, Play.Save0.AcctonArchive[0].Gold);
        NoErrors();
    }

    [Fact]
    public void TheSceneryMovesOverGameTime()
    {
        using var p = Enter();
        // Start positions, compared after the seven-second wait.
        Vector3 turtle = Play.Find("WuGui").transform.position, raft = Play.Find("FuYun").transform.position;
        Vector3 cloud = Play.Find("YunCeng/Yc(Clone)").transform.position;
        // The train and the ferry start by leaving their stops; the airship rises from its field.
        Transform train = Play.Find("Huocgo/Che").transform, ferry = Play.Find("Matougo/Ch").transform, airship = Play.Find("Feiting/Ft").transform;
        // Exact equality: the airship's x must still be 178 at the start.
        Assert.True(train.position.x > 153 && ferry.position.z > 110 && airship.position.x == 178);
        Assert.False(Play.Find("Grove").transform.Find("Tree1").gameObject.activeSelf);
        Assert.Equal(2, Play.Find("Grove").GetComponent<MeshFilter>().mesh.subMeshCount);
        // Over 7 s the turtle moves 3.5 along z and the raft 3.5 along x, 0.5 a second each. In
        // the same span the cloud layer moves and the airship reaches height 8.
        p.Run("wait 7");
        Near(turtle + new Vector3(0, 0, 3.5f), Play.Find("WuGui").transform.position);
        Near(raft + new Vector3(3.5f, 0, 0), Play.Find("FuYun").transform.position);
        Assert.NotEqual(cloud, Play.Find("YunCeng/Yc(Clone)").transform.position);
        Assert.Equal(8, airship.position.y);
        // A guest each from Feitinggo, Fuhuogo and the portal.
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<ShopNpcMove>().Length + UnityEngine.Object.FindObjectsOfType<ShopCar>().Length);
        p.Run("wait 1.1");
        Assert.Equal(DataManager._Instance.language[779].StrShow, Play.Text("Lao/ND/NBack/NameShow"));
        // Off is sent to Shouz and Zy before two clicks on Bu 1.5 s apart. Afterwards Shouz is
        // gone but Zy remains.
        p.Run("send Canvas/MainPanel/Bg/Shouz Off", "send Canvas/MainPanel/Bg/Bu/Zy Off", "click Canvas/MainPanel/Bg/Bu", "wait 1.5", "click Canvas/MainPanel/Bg/Bu");
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/Shouz"));
        Assert.NotNull(Play.Find("Canvas/MainPanel/Bg/Bu/Zy"));
        // ObjBtnBox is shown moving within 0.1 s and gone after 2 s more, by which time star
        // Xing/0 exists.
        Vector3 star = Play.Find("Canvas/MainPanel/Bg/ObjBtnBox").transform.position;
        p.Run("wait 0.1");
        Assert.NotEqual(star, Play.Find("Canvas/MainPanel/Bg/ObjBtnBox").transform.position);
        p.Run("wait 2");
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/ObjBtnBox"));
        Assert.NotNull(Play.Find("Canvas/MainPanel/Bg/Xing/0"));
        NoErrors();
    }
}
