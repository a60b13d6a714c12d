/*
 * Drives the game through the Play harness: each test enters the map, then scripts stick input,
 * waits, clicks and Animator-style event sends, and checks the save, prop counts, UI text and
 * scene objects. Play.Save0 is the live save the game reads, so tests set values on it directly
 * before acting. The one-second stick walks in ToHerb, ToRabbit and ToPond bring the player to a
 * map object from the starting point. Event order matters: an attack or work send on Player comes
 * before the matching send on Player/Body, and OutBusy comes before the next action is accepted.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The world of the inn's map: the player (walked by "touch joystick"), and the wolf, rabbit, herb
/// bush and fishing spot GenerateMap puts around it. Animation events are sent as the Animator
/// would send them.
/// </summary>
public class WorldTests
{
    /// <summary>
    /// Clicks the enter button, then waits two seconds before any walking is scripted; the caller
    /// disposes the returned Play through its using.
    /// </summary>
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    /// <summary>
    /// Reads the first archive on every access, so setting Hp, Weapon or PlayerPower here changes
    /// the values the game itself uses.
    /// </summary>
    static Archive Me { get { return Play.Save0.AcctonArchive[0]; } }
    /// <summary>
    /// Player and Body are looked up anew on each access rather than cached, so they follow
    /// whatever object is current.
    /// </summary>
    static PlayerMoveAi Player { get { return Play.Find("Player").GetComponent<PlayerMoveAi>(); } }
    static Animator Body { get { return Play.Find("Player/Body").GetComponent<Animator>(); } }
    // From the start (60, 2, 50) one second of stick reaches: up the herb bush, down the rabbit,
    // right the fishing spot; left, within the wolf's reach (it comes the rest of the way).
    const string ToHerb = "touch joystick 0 1 1", ToRabbit = "touch joystick 0 -1 1", ToPond = "touch joystick 1 0 1";

    [Fact]
    public void TheStickWalksThePlayerTheCameraFollowsAndLettingGoStopsIt()
    {
        using var p = Enter();
        Transform player = Play.Find("Player").transform;
        Assert.Equal(new Vector3(60, 2, 50), player.position);
        Vector3 camera = Camera.main.transform.position - player.position;
        p.Run(ToHerb);
        Vector3 walked = player.position;
        // One second of full stick covers 5 units within a tolerance of 1, which agrees with the
        // walking speed of 5 checked in the mount test.
        Assert.Equal(5f, Vector3.Distance(walked, new Vector3(60, 2, 50)), 1);
        // The camera keeps the exact offset it had before the walk.
        Assert.Equal(camera, Camera.main.transform.position - walked);
        Assert.Equal(0f, Body.GetFloat("Speed"));
        p.Run("wait 1");
        Assert.Equal(walked, player.position);
        // Logged errors that mention MakePet are allowed; any other error fails the test.
        Assert.Empty(Engine.Errors.FindAll(e => !e.Message.Contains("MakePet")));
    }

    [Fact]
    public void TheWolfChasesAndHitsThePlayerUntilItDies()
    {
        using var p = Enter();
        // With 12 Hp, the first bite shows 8 and leaves 4, and a second bite of 8 leaves -4, which
        // triggers dying.
        Me.Hp = 12;
        p.Run("touch joystick -1 0 1", "wait 1");
        Transform wolf = Play.Find("Wolf(Clone)").transform;
        // The wolf has moved more than one unit away from (67.1, 2, 42.9) and ends within two
        // units of the player.
        Assert.True(Vector3.Distance(wolf.position, new Vector3(67.1f, 2, 42.9f)) > 1);
        Assert.True(Vector3.Distance(wolf.position, Play.Find("Player").transform.position) < 2);
        p.Run("send Wolf(Clone) SubtractHp");
        Assert.Equal("8", Play.Text("SubtractHp(Clone)/NameShow"));
        Assert.Equal(4, Me.Hp);
        Assert.Equal(4, Player.Hp);
        // The OutBusy send and the short wait come between the two bites before the second hit
        // counts.
        p.Run("send Wolf(Clone) OutBusy", "wait 0.1", "send Wolf(Clone) SubtractHp");
        Assert.Equal(-4, Me.Hp);
        // Tools.Dieing: the body falls, the main panel gives way to the Die panel (its layout
        // comes with that panel).
        Assert.True(Body.GetBool("Die"));
        Assert.Null(Play.Find("Canvas/MainPanel"));
    }

    [Fact]
    public void KillingTheWolfDropsItsSinewAndCountsItOffTheMap()
    {
        using var p = Enter();
        Me.Hp = 100;
        p.Run("touch joystick -1 0 1", "wait 1", "touch joystick -1 0 0.3", "wait 0.6");
        // Each round sends the attack, the hit on the body, and then OutBusy so the next attack is
        // taken; four rounds bring the wolf to 0 Hp.
        for (int i = 0; i < 4; i++) p.Run("send Player PlayerAttack", "send Player/Body SubtractHp", "send Player/Body OutBusy");
        Assert.Equal(0, Play.Find("Wolf(Clone)").GetComponent<EnemyMoveAi>().Hp);
        p.Run("wait 0.1");
        // The kill drops two of prop 109.
        Assert.Equal(2, Tools.PropNum(109));
        // The map count for Id 600 drops to 99.
        Assert.Equal(99, Play.Save0.mapPn.Find(m => m.Id == 600).Num);
        // The dead wolf stays in the scene for a while and has been removed once ten seconds have
        // passed.
        p.Run("wait 10");
        Assert.Null(Play.Find("Wolf(Clone)"));
    }

    [Fact]
    public void AHitRabbitLosesHpAndDeadCanBeGatheredForItsMeat()
    {
        using var p = Enter();
        // One hit shows 10 damage and leaves the rabbit at 0 Hp.
        p.Run(ToRabbit, "wait 1", "send Player PlayerAttack", "send Player/Body SubtractHp");
        Assert.Equal("10", Play.Text("SubtractHp(Clone)/NameShow"));
        PreyMoveAi rabbit = Play.Find("Rabbit(Clone)").GetComponent<PreyMoveAi>();
        Assert.Equal(0, rabbit.Hp);
        // Working the dead rabbit gives two of prop 110, the raw meat the fishing hint asks for,
        // and removes it from the scene.
        p.Run("send Player/Body OutBusy", "wait 0.1", "send Player PlayerWork", "send Player/Body PlayerWork", "wait 0.1");
        Assert.Equal(2, Tools.PropNum(110));
        Assert.Null(Play.Find("Rabbit(Clone)"));
    }

    [Fact]
    public void AnArrowShotAtTheRabbitTakesItsHp()
    {
        using var p = Enter();
        // Weapon 600 switches the attack to archery, and the arrow lands on the rabbit after the
        // IsArchery body event.
        Me.Weapon = 600;
        p.Run(ToRabbit, "wait 1", "send Player PlayerArchery", "send Player Archery", "send Player/Body IsArchery", "wait 0.1");
        Assert.Equal(0, Play.Find("Rabbit(Clone)").GetComponent<PreyMoveAi>().Hp);
    }

    [Fact]
    public void WorkingTheHerbBushRunsTheCountdownThenAddsAHerb()
    {
        using var p = Enter();
        // Gives the one prop 109 that a herb harvest uses up.
        Tools.PlayerGatherTWO(109, 1);
        p.Run(ToHerb, "wait 1", "send Player PlayerWork");
        Assert.True(Play.Find("Canvas/ReadPanel").activeSelf);
        p.Run("wait 1", "send Player/Body PlayerWork");
        Assert.Equal(1, Tools.PropNum(108));
        Assert.Equal(0, Tools.PropNum(109));
        // After the harvest, energy ends at 190.
        Assert.Equal(190, Me.PlayerPower);
        // The countdown panel closes shortly after the harvest.
        p.Run("wait 1.1");
        Assert.Null(Play.Find("Canvas/ReadPanel"));
    }

    [Fact]
    public void WithoutSinewOrEnergyTheHerbBushGivesTheHint()
    {
        using var p = Enter();
        // With no prop 109, the item hint comes first; with energy at 5, the energy hint shows
        // instead.
        p.Run(ToHerb, "wait 1", "send Player PlayerWork");
        Assert.Equal("Not enough items", Play.Text("Canvas/Ts/Text"));
        Me.PlayerPower = 5;
        p.Run("send Player PlayerWork");
        Assert.Equal("Not enough energy", Play.Text("Canvas/Ts/Text"));
        Assert.Null(Play.Find("Canvas/ReadPanel"));
        Assert.False(Player.isBusy);
    }

    [Fact]
    public void AHarvestedBushRegrowsAndIsGoneAfterItsLastHarvest()
    {
        using var p = Enter();
        // Three of prop 109 pay for three harvests.
        Tools.PlayerGatherTWO(109, 3);
        p.Run(ToHerb, "wait 1", "send Player PlayerWork", "send Player/Body PlayerWork", "wait 2.1", "send Player/Body OutBusy", "send Player PlayerWork");
        Assert.Equal("Nothing to gather here right now", Play.Text("Canvas/Ts/Text"));
        // Each five-second wait lets the bush regrow, and after the third harvest the bush is
        // removed.
        for (int i = 0; i < 2; i++) p.Run("wait 5", "send Player PlayerWork", "send Player/Body PlayerWork", "wait 2.1", "send Player/Body OutBusy");
        Assert.Equal(3, Tools.PropNum(108));
        Assert.Null(Play.Find("Herb(Clone)"));
    }

    [Fact]
    public void AfterTheBiteTheCatchAddsAFish()
    {
        using var p = Enter();
        // Two of prop 110 are bait, and a cast takes one of them.
        Tools.PlayerGatherTWO(110, 2);
        p.Run(ToPond, "wait 1");
        Assert.NotNull(Play.Find("Player/Body/WeaponRig/WeaponR"));
        p.Run("send Player PlayerFish", "send Player/Body IsFish");
        Assert.Equal(1, Tools.PropNum(110));
        // Player.Number is the wait before the bite, so lifting half a second after it lands the
        // catch.
        p.Run("wait " + (Player.Number + 0.5f), "send Player Fish");
        Assert.Equal(1, Tools.PropNum(111));
        // The next cast shows one wire again.
        p.Run("wait 1.1", "send Player PlayerFish", "send Player/Body IsFish");
        Assert.Equal(1, Play.Find("Player/Body/WeaponRig/WeaponR").transform.Find("FishWire").childCount);
    }

    [Fact]
    public void LiftingTheRodTooEarlyOrWithoutBaitCatchesNothing()
    {
        using var p = Enter();
        p.Run(ToPond, "wait 1", "send Player PlayerFish");
        Assert.Equal("Not enough items Raw Meat", Play.Text("Canvas/Ts/Text"));
        Tools.PlayerGatherTWO(110, 1);
        // A lift one second after the cast adds no fish.
        p.Run("send Player PlayerFish", "send Player/Body IsFish", "wait 1", "send Player Fish");
        Assert.Equal(0, Tools.PropNum(111));
    }

    [Fact]
    public void AGeneratedPetFollowsThePlayerAndZeroSendsItAway()
    {
        using var p = Enter();
        // Rebuilding the old shrine (its rebuild row's reward: pet 600) gives the puppy; the
        // wardrobe calls it, in any scene, and choosing it again sends it away.
        string[] puppy = { "click Canvas/MainPanel/Bg/PlayerBtn", "click Canvas/AccoutDesPanel/Bg/Pet",
            "click \"Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/600\"", "click Canvas/GatherPanel/Bg/BackBtn", "click Canvas/AccoutDesPanel/Bg/BackBtn" };
        const string stop = "click \"Canvas/MetroPanel/Bg/Scroll View/Viewport/BtnContent/MetroD(Clone)";
        // Measures how far the pet is from the player, and the test expects that distance to stay
        // within 1.6 units.
        System.Func<float> apart = () => Vector3.Distance(Play.Find("Pet").transform.position, Play.Find("Player").transform.position);
        p.Run(BuildTests.Walk(0, 16), "wait 0.6", "send GameManager InitReBuildPanel", "send Canvas/ReBuildPanel Refresh", "click Canvas/ReBuildPanel/Bg/ReBuild");
        Assert.Equal("Not enough materials", Play.Text("Canvas/Ts/Text"));
        Tools.PlayerGatherTWO(105, 5);
        p.Run("send Canvas/ReBuildPanel Refresh", "click Canvas/ReBuildPanel/Bg/ReBuild", "wait 0.1");
        // The rebuild uses up all five prop 105, sets the first pet's State to 2, and adds a
        // completed entry whose Npcid is 3.
        Assert.Equal((0, 2, 3), (Tools.PropNum(105), Play.Save0.AcctonPet[0].State, Play.Save0.completed[^1].Npcid));
        p.Run(puppy);
        p.Run("touch joystick 1 0 2", "wait 2");
        Assert.InRange(apart(), 0, 1.6f);
        // Metro stop 2 leads to the Snow scene once the eight-second trip ends.
        p.Run("send GameManager InitMetroPanel", stop + "[2]\"", "wait 8", "touch joystick 1 0 2", "wait 2");
        Assert.Equal("Snow", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.InRange(apart(), 0, 1.6f);
        // Choosing the puppy a second time sends it away.
        p.Run(puppy);
        p.Run("wait 0.1");
        Assert.Null(Play.Find("Pet"));
        p.Run(puppy);
        p.Run("touch joystick 1 0 2", "wait 2");
        Assert.InRange(apart(), 0, 1.6f);
        // Stop 1 returns to Main, and the pet is still following there.
        p.Run("send GameManager InitMetroPanel", stop + "[1]\"", "wait 8", "touch joystick 1 0 2", "wait 2");
        Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.InRange(apart(), 0, 1.6f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MountingAndDismountingSwitchTheModelAndSpeed()
    {
        using var p = Enter();
        // Riding with no vehicle equipped leaves the walking body in place.
        p.Run("send Canvas/MainPanel Ride", "wait 0.1");
        Assert.NotNull(Play.Find("Player/Body"));
        // Old Tom's friendship at its top level gives the car (Id 1); the wardrobe equips it.
        const string option = "Canvas/FavorabilityPanel/Bg/OptionObject/FavoranilityItem(Clone)";
        p.Run("touch joystick 0 -1 2", "wait 0.6", "send GameManager InitFavorabilityPanel", "click " + option);
        // The first option click came before this prop quantity was set, and only the second click
        // shows the unlock hint.
        Play.Save0.AcctonProp[7].Quantity = 1;
        p.Run("send GameManager InitFavorabilityPanel", "click " + option);
        Assert.Equal("New vehicle unlocked!", Play.Text("Canvas/Ts/Text"));
        p.Run("click Canvas/MainPanel/Bg/PlayerBtn", "click Canvas/AccoutDesPanel/Bg/Mount");
        Assert.Equal("Delivery Truck", Play.Text("Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/100/Text"));
        // With vehicle 1 chosen, Ride swaps in the car model and raises the speed to 8; riding
        // again restores the body and a speed of 5.
        p.Run("click \"Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/1\"", "send Canvas/MainPanel Ride", "wait 0.1");
        Assert.NotNull(Play.Find("Player/Car/Lmount/Body"));
        Assert.Null(Play.Find("Player/Body"));
        Assert.Equal(8f, Player.speed);
        p.Run("send Canvas/MainPanel Ride", "wait 0.1");
        Assert.NotNull(Play.Find("Player/Body"));
        Assert.Null(Play.Find("Player/Car"));
        Assert.Equal(5f, Player.speed);
    }
}
