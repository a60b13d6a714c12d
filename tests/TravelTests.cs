/*
 * Checks travel through the UI: flying between areas for a ticket, metro rides charged in gold,
 * teleports charged in power, and building a new random map. Each test enters Main through the
 * update panel, opens a travel panel by sending its init message to GameManager and clicks entries
 * by path and index. It then reads the scene name, player position, the first archive and the
 * saved accounts JSON. Start values checked in the refused cases are 100 Gold, 200 PlayerPower and
 * a player at (60, 2, 50) in Main.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The jobs of travel, driven by typed lines as the start command runs them.</summary>
public class TravelTests
{
    /// <summary>
    /// Area, Stop and Map open with a quote because the paths hold spaces; each helper closes it
    /// after the name or index.
    /// </summary>
    const string Area = "\"Canvas/WMapPanel/Bg/Scroll View/Viewport/Content/", Stop = "\"Canvas/MetroPanel/Bg/Scroll View/Viewport/BtnContent/MetroD(Clone)";
    const string Point = "Canvas/MatrixPanel/Bg/Content/MatrixItem(Clone)", Map = "\"Canvas/FoundPanel/Bg/Scroll View/Viewport/Content/FoundItem(Clone)";
    static string Hint { get { return UiManager._Instance.TsTe.text; } }
    static Archive Now { get { return Play.Save0.AcctonArchive[0]; } }
    static Vector3 At(string path) { return Play.Find(path).transform.position; }
    static string Scene { get { return SceneManager.GetActiveScene().name; } }
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    /// <summary>
    /// Sets the ticket count by prop Id 251, not by list position.
    /// </summary>
    static void Tickets(int n) { Play.Save0.AcctonProp.Single(a => a.Id == 251).Quantity = n; }
    static void Fly(Play p, string area) { p.Run("send GameManager InitWMapPanel", "click " + Area + area + "\"", "click Canvas/WMapPanel/Bg/FeiBtn"); }
    static void Ride(Play p, int stop) { p.Run("send GameManager InitMetroPanel", "click " + Stop + "[" + stop + "]\""); }
    /// <summary>
    /// FindIndex is zero-based while the typed index is one-based, so the matrix row at position 0
    /// is clicked as [1].
    /// </summary>
    static void Jump(Play p, int id) { p.Run("send GameManager InitMatrixPanel", "click " + Point + "[" + (DataManager._Instance.matrix.FindIndex(m => m.Id == id) + 1) + "]"); }

    [Fact]
    public void FlyingSpendsATicketAndLandsOnTheAreasSpot()
    {
        using var p = Enter();
        Tickets(1);
        Fly(p, "Snow");
        p.Run("wait 2");
        // Flying to Snow spends the one ticket, sets map 500 and loads the Snow scene.
        Assert.Equal(("Snow", 500, 0), (Scene, Play.Save0.MapId, Tools.NowPropNum(251)));
        Assert.Equal(new Vector3(50, 0, 50), At("Player"));
        // Only the snowfield's spots are rebuilt there: its landing pad and its metro gate.
        Assert.Equal(new[] { new Vector3(50, 0, 50), new Vector3(30, 0, 30) }, Play.Find("Troot").transform.Cast<Transform>().Select(t => t.position));
        Assert.Equal(0, Play.Find("Broot").transform.childCount);
        // Nor are Main's map rows spawned there (Record marks each with a TipBuild of Type 13).
        Assert.DoesNotContain(Object.FindObjectsOfType<TipBuild>(), t => t.Type == 13);
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FlyingIsRefusedWithTheHintAndKeepsTheTicket()
    {
        using var p = Enter();
        p.Run("send GameManager InitWMapPanel", "click Canvas/WMapPanel/Bg/FeiBtn");
        // Flying with no area picked gives 737, and flying with no ticket gives 740.
        Assert.Equal(Tools.StrHin(737), Hint);
        Fly(p, "Snow");
        Assert.Equal(Tools.StrHin(740), Hint);
        Tickets(1);
        Fly(p, "Sand");
        // Sand gives 739; after the wait the player is still in Main at the start spot with the
        // ticket kept.
        Assert.Equal(Tools.StrHin(739), Hint);
        p.Run("wait 2");
        Assert.Equal(("Main", 1, new Vector3(60, 2, 50)), (Scene, Tools.NowPropNum(251), At("Player")));
    }

    [Fact]
    public void TheMetroChargesTheFareAndCarriesThePlayerToTheStop()
    {
        using var p = Enter();
        Ride(p, 1);
        // Stop 1 costs 10 gold, 100 to 90, and marks the archive as riding to map 500.
        Assert.Equal((90, 1, 500), (Now.Gold, Now.onMet, Now.toMID));
        // The main panel is hidden during the ride and comes back once it ends.
        Assert.Null(Play.Find("Canvas/MainPanel"));
        p.Run("wait 5");
        Assert.Equal(new Vector3(40, 0, 70), At("Player"));
        // After five seconds the player and the MetroUD car both stand at the stop.
        Assert.Equal(new Vector3(40, 0, 70), Object.FindObjectOfType<MetroUD>().transform.position);
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        Assert.Contains("\"Gold\":90", p.Accounts);
    }

    [Fact]
    public void TheMetroRefusesAShortPurseOrAStationNotBuilt()
    {
        using var p = Enter();
        Ride(p, 3);
        // Stop 3 costs more than 100 gold, so hint 536 shows and nothing is charged.
        Assert.Equal((Tools.StrHin(536), 100), (Hint, Now.Gold));
        Now.Gold = 300;
        p.Run("click " + Stop + "[3]\"", "wait 1");
        // With 300 gold the stop gives 744 instead; gold and onMet stay unchanged and the player
        // does not move.
        Assert.Equal((Tools.StrHin(744), 300, 0), (Hint, Now.Gold, Now.onMet));
        Assert.Equal(new Vector3(60, 2, 50), At("Player"));
        Assert.NotNull(Play.Find("Canvas/MetroPanel"));
        // On the open sea there is no metro gate: the panel lists no stops.
        Jump(p, 503);
        p.Run("wait 2", "send GameManager InitMetroPanel", "wait 0.1");
        Assert.Equal(("Map201", 0), (Scene, Play.Find("Canvas/MetroPanel/Bg/Scroll View/Viewport/BtnContent").transform.childCount));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATeleportChargesEnergyAndMovesThePlayerOrLoadsItsScene()
    {
        using var p = Enter();
        Jump(p, 500);
        // Teleport 500 stays in the scene, moves the player and costs 20 power, 200 to 180.
        Assert.Equal((180, new Vector3(90, 0, 40)), (Now.PlayerPower, At("Player")));
        Assert.Null(Play.Find("Canvas/MatrixPanel"));
        Jump(p, 501);
        // Teleport 501 loads Snow and costs 30 more power, 180 to 150.
        p.Run("wait 2");
        Assert.Equal(("Snow", 150, new Vector3(60, 0, 60)), (Scene, Now.PlayerPower, At("Player")));
        // Saved and started again, the save carries on in Snow where it was left.
        p.Run("send GameManager InitSetPanel", "click Canvas/SetPanel/Bg/Quit");
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        Assert.Equal(("Snow", new Vector3(60, 0, 60)), (Scene, At("Player")));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATeleportBeyondTheEnergyShowsTheHintAndStays()
    {
        using var p = Enter();
        Jump(p, 502);
        // Teleport 502 is refused with 513, power stays 200, the player stays put and the panel
        // closes.
        Assert.Equal((Tools.StrHin(513), 200, new Vector3(60, 2, 50)), (Hint, Now.PlayerPower, At("Player")));
        Assert.Null(Play.Find("Canvas/MatrixPanel"));
    }

    [Fact]
    public void ANewMapBuildsItsRandomGroundAndLoadsMainForTheSlot()
    {
        using var p = Enter();
        // The fourth found item starts a new map whose maker holds map 502, object 202 and four
        // ground pieces.
        p.Run("send GameManager InitFoundPanel", "click " + Map + "[4]\"", "click Canvas/FoundPanel/Bg/StarGameBtn");
        RandomMapMaker maker = Play.Find("GameMap").GetComponent<RandomMapMaker>();
        Assert.Equal((502, 202, 4), (maker.MapId, maker.GameObjectId, maker.transform.childCount));
        // Only x and z of the fourth piece are compared, so its height does not matter.
        Assert.Equal(new Vector3(-30, 0, -30), new Vector3(maker.transform.GetChild(3).position.x, 0, maker.transform.GetChild(3).position.z));
        p.Run("wait 2");
        Assert.Equal(("Main", 502), (Scene, Play.Save0.AcctonMapId));
        // The ground stands in the loaded Main.
        Assert.Equal((4, 1), (Play.Find("GameMap").transform.childCount, Object.FindObjectsOfType<RandomMapMaker>().Length));
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        Assert.Null(Play.Find("Canvas/FoundPanel"));
    }

    [Fact]
    public void AStopInAnotherSceneLoadsItAndPlacesThePlayer()
    {
        using var p = Enter();
        Ride(p, 2);
        p.Run("wait 8");
        // Stop 2 loads Snow and costs 30 gold, 100 to 70; the saved place matches the stop.
        Assert.Equal(("Snow", new Vector3(30, 0, 30), 70), (Scene, At("Player"), Now.Gold));
        Assert.Contains("\"Gold\":70", p.Accounts);
        Assert.Contains("\"PlaceX\":30.0,\"PlaceY\":0.0,\"PlaceZ\":30.0", p.Accounts);
        Ride(p, 1);
        p.Run("wait 8");
        // Stop 1 taken from Snow returns to Main for 10 more gold, 70 to 60.
        Assert.Equal(("Main", new Vector3(40, 0, 70), 60), (Scene, At("Player"), Now.Gold));
        Assert.Empty(Engine.Errors);
    }
}
