/*
 * xUnit tests of the inn side of the game: building the next room, the pray and rebuild panels,
 * item drops, energy, room switching, offline earnings, autosave, stars, guide hints and popups.
 * Every test starts through Enter, sometimes by way of AtSecondRoom or Away. It then changes the
 * save directly through Save or Play.Save0 and drives the screen with Play.Run commands. Checks
 * cover shown texts, save fields and the saved text in p.Accounts. Ad rewards are completed by
 * hand with Example.Finish, only after asserting that nothing was granted before it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class InnTests
{
    /// <summary>
    /// The same entry steps serve every test here, and AtSecondRoom and Away build on them.
    /// </summary>
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    /// <summary>
    /// A property, so each use reads AcctonArchive[0] of the current Play.Save0.
    /// </summary>
    static Archive Save { get { return Play.Save0.AcctonArchive[0]; } }
    /// <summary>
    /// Looked up on the canvas at each use. Tests check its shown flag and pass it to
    /// Example.Finish to complete an ad.
    /// </summary>
    static Example Ad { get { return UiManager._Instance.Canvas.GetComponent<Example>(); } }
    static string Hint { get { return Play.Text("Canvas/Ts/Text"); } }
    static string Coins { get { return Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"); } }
    /// <summary>The next building is the second guest room (mapprop Id 4, type 1).</summary>
    static Play AtSecondRoom(long bo)
    {
        var p = Enter();
        Save.NBuId = 4;
        // Bo is set before the click so that the price check sees it: 100 covers the 80 price in
        // one test, and 50 falls short in the other.
        Save.Bo = bo;
        p.Run("click Canvas/MainPanel/Bg/Bu");
        return p;
    }

    [Fact]
    public void EnteringTheGameShowsTheSaveAndItsBuildings()
    {
        using var p = Enter();
        // The save starts at 60 coins, the next building shows a price of 10, and Broot holds 3
        // children. Neither room arrow is shown.
        Assert.Equal("60", Coins);
        Assert.Equal("10", Play.Text("Canvas/MainPanel/Bg/Bu/Bo"));
        Assert.Equal(3, Play.Find("Broot").transform.childCount);
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/Lmap"));
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/Rmap"));
        // Accounts is matched as text, so the key and value must appear exactly as "Bo":60.
        Assert.Contains("\"Bo\":60", p.Accounts);
    }

    [Fact]
    public void BuildingNextPaysItsCostAndPutsUpItsModel()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5");
        // 60 - 10 = 50. NBuId goes from 1 to 2, and completed[0].Npcid follows it.
        Assert.Equal("50", Coins);
        Assert.Equal(2, Play.Save0.AcctonArchive[0].NBuId);
        Assert.Equal(2, Play.Save0.completed[0].Npcid);
        Assert.Contains("\"NBuId\":2", p.Accounts);
    }

    [Fact]
    public void BuildingWithoutEnoughCoinsOnlyHints()
    {
        using var p = Enter();
        // 5 is below the price of 10, so only the hint appears, and NBuId and completed[0] stay at
        // 1.
        Save.Bo = 5;
        p.Run("click Canvas/MainPanel/Bg/Bu");
        Assert.Equal("Not enough coins", Hint);
        Assert.Equal(1, Save.NBuId);
        Assert.Equal(1, Play.Save0.completed[0].Npcid);
    }

    [Fact]
    public void PrayPanelPreviewsTheRoomAndBuildsItForItsPrice()
    {
        using var p = AtSecondRoom(100);
        // Building 4 costs 80: the click leaves 100 - 80 = 20 coins, NBuId 5 and RoomId 2.
        Assert.Equal("80", Play.Text("Canvas/PrayPanel/Bg/BoBtn/Text"));
        Assert.Equal("Second Guest Room", Play.Text("Canvas/PrayPanel/Bg/Image/Name"));
        p.Run("click Canvas/PrayPanel/Bg/BoBtn");
        Assert.Null(Play.Find("Canvas/PrayPanel"));
        Assert.Equal("20", Coins);
        Assert.Equal(5, Save.NBuId);
        Assert.Equal(2, Save.RoomId);
        Assert.Contains("\"NBuId\":5", p.Accounts);
    }

    [Fact]
    public void PrayPanelHintsWhenShortAndBuildsFreeOnlyForAWatchedAd()
    {
        using var p = AtSecondRoom(50);
        // 50 is short of 80, so only the hint shows. The ad button sets shown but builds nothing
        // until Finish, which then builds with Bo left at 50.
        p.Run("click Canvas/PrayPanel/Bg/BoBtn");
        Assert.Equal("Not enough coins", Hint);
        Assert.Equal(4, Save.NBuId);
        p.Run("click Canvas/PrayPanel/Bg/AdBtn");
        Assert.True(Ad.shown);
        Assert.Equal(4, Save.NBuId);
        Example.Finish(Ad);
        Assert.Equal(5, Save.NBuId);
        Assert.Equal(50, Save.Bo);
    }

    [Fact]
    public void RestoringTheLandmarkPaysAndGrantsItsReward()
    {
        using var p = Enter();
        // After the first building (50 coins), Op opens the rebuild panel at a price of 30. The
        // click leaves 50 - 30 = 20, max energy shows 220, NOpId becomes 2 and the Op button is
        // removed.
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5", "click Canvas/MainPanel/Bg/Op");
        Assert.Equal("Old Watchtower", Play.Text("Canvas/ReBuildPanel/Bg/BuildName"));
        Assert.Equal("30", Play.Text("Canvas/ReBuildPanel/Bg/ReBuild/Bo"));
        p.Run("click Canvas/ReBuildPanel/Bg/ReBuild");
        Assert.Equal("20", Coins);
        Assert.Equal("220", Play.Text("Canvas/MainPanel/Bg/PlayerBtn/EpMax"));
        Assert.Equal(2, Save.NOpId);
        Assert.Equal(6, Play.Save0.completed[9].Npcid);
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/Op"));
        Assert.Contains("\"NOpId\":2", p.Accounts);
    }

    [Fact]
    public void RestoringHintsWhenShortAndIsFreeOnlyForAWatchedAd()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5", "click Canvas/MainPanel/Bg/Op");
        // 10 is short of 30. The ad path again waits for Finish, then grants the same reward: max
        // energy 220 and completed[9] at 6, with Bo kept at 10.
        Save.Bo = 10;
        p.Run("click Canvas/ReBuildPanel/Bg/ReBuild");
        Assert.Equal("Not enough coins", Hint);
        Assert.Equal(1, Save.NOpId);
        p.Run("click Canvas/ReBuildPanel/Bg/AdBuild");
        Assert.Equal(1, Save.NOpId);
        Example.Finish(Ad);
        Assert.Equal(2, Save.NOpId);
        Assert.Equal(10, Save.Bo);
        Assert.Equal(220, Save.MaxPlayerPower);
        Assert.Equal(6, Play.Save0.completed[9].Npcid);
    }

    [Fact]
    public void TappingADropWithItsItemsPaysItsCoins()
    {
        using var p = Enter();
        // Quantity 4 is set before the first building. The drop shows 5 coins, and tapping it
        // leaves 1 of prop 1, so it took 3, while coins go 50 + 5 = 55.
        Play.Save0.AcctonProp[1].Quantity = 4;
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5");
        Assert.Equal("5", Play.Text("Canvas/MainPanel/Bg/Ddb/0/DdItem(Clone)/Bo"));
        p.Run("click Canvas/MainPanel/Bg/Ddb/0/DdItem(Clone)", "wait 1");
        Assert.Equal("55", Coins);
        Assert.Equal(1, Play.Save0.AcctonProp[1].Quantity);
        Assert.Equal(0, Play.Find("Canvas/MainPanel/Bg/Ddb/0").transform.childCount);
    }

    [Fact]
    public void TappingADropWithoutItsItemsHintsAndShowsItsRoom()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5");
        // Grid 2 is set first, to show that the refused tap resets it to 0 and moves MGC to (80,
        // 0, 60). Coins stay at 50 and the drop stays in place.
        Save.ShortcutAGrid = 2;
        p.Run("click Canvas/MainPanel/Bg/Ddb/0/DdItem(Clone)");
        Assert.Equal("Not enough items. Gather them on the map!", Hint);
        Assert.Equal(0, Save.ShortcutAGrid);
        Assert.Equal(new Vector3(80, 0, 60), UiManager._Instance.MGC.transform.position);
        Assert.Equal("50", Coins);
        Assert.NotNull(Play.Find("Canvas/MainPanel/Bg/Ddb/0/DdItem(Clone)"));
    }

    [Fact]
    public void EnergyRefillsOverTimeAndWithSleTaps()
    {
        using var p = Enter();
        // From 100, five seconds add 1. Seven Sle taps change nothing and the eighth adds 1,
        // giving 102 and the restored hint.
        Save.PlayerPower = 100;
        p.Run("wait 5");
        Assert.Equal("101", Play.Text("Canvas/MainPanel/Bg/PlayerBtn/EpNum"));
        for (int i = 0; i < 7; i++) p.Run("click Canvas/MainPanel/Bg/Sle");
        Assert.Equal(101, Save.PlayerPower);
        p.Run("click Canvas/MainPanel/Bg/Sle");
        Assert.Equal("102", Play.Text("Canvas/MainPanel/Bg/PlayerBtn/EpNum"));
        Assert.Equal("Energy restored!", Hint);
    }

    [Fact]
    public void ArrowsAndASwipeMoveBetweenRoomsAndRelabelThem()
    {
        using var p = Enter();
        Save.RoomId = 3;
        // RoomId 3 is written with UpdateAccount before Boot, so the new start reads it, and Lmap
        // then shows 3 and Rmap 2.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        Assert.Equal("3", Play.Text("Canvas/MainPanel/Bg/Lmap"));
        Assert.Equal("2", Play.Text("Canvas/MainPanel/Bg/Rmap"));
        // A leftward swipe from x 600 to 300 sets ShortcutAGrid to 0; the rightward swipe later
        // sets it to 2.
        p.Run("touch 600 300 300 300");
        Assert.Equal(0, Save.ShortcutAGrid);
        // With NBuId 9, the Lmap arrow moves MGC to (120, 0, 60), and the labels shift down by one
        // to 2 and 1.
        Save.NBuId = 9;
        p.Run("click Canvas/MainPanel/Bg/Lmap/Btn", "wait 0.1");
        Assert.Equal(new Vector3(120, 0, 60), UiManager._Instance.MGC.transform.position);
        // The camera shows the room from the rig in the saved side view (Tra 0).
        Assert.Equal(new Vector3(21, 30, 0), Camera.main.transform.localPosition);
        Assert.Equal("2", Play.Text("Canvas/MainPanel/Bg/Lmap"));
        Assert.Equal("1", Play.Text("Canvas/MainPanel/Bg/Rmap"));
        // The same leftward swipe then brings MGC back to (80, 0, 60), with labels 3 and 2.
        p.Run("touch 600 300 300 300");
        Assert.Equal(new Vector3(80, 0, 60), UiManager._Instance.MGC.transform.position);
        Assert.Equal("3", Play.Text("Canvas/MainPanel/Bg/Lmap"));
        Assert.Equal("2", Play.Text("Canvas/MainPanel/Bg/Rmap"));
        p.Run("touch 300 300 600 300");
        Assert.Equal(2, Save.ShortcutAGrid);
        // A slow swipe, a few pixels a frame, switches too.
        p.Run("touch 600 300 300 300 1");
        Assert.Equal(0, Save.ShortcutAGrid);
    }

    /// <summary>The second start after a first building, the given minutes after the save.</summary>
    static Play Away(int minutes = 30)
    {
        var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5");
        // ByTime is moved back by the given minutes and written with UpdateAccount before Boot, so
        // the restart sees that much time away.
        Save.ByTime = DateTime.Now.AddMinutes(-minutes);
        Tools.UpdateAccount(DataManager._Instance.Curret);
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }

    [Fact]
    public void ClaimingTheOfflineEarningsAddsThem()
    {
        using var p = Away();
        // 30 minutes give 1800, one coin a second (30 × 60), and claiming adds it to 50 for 1850.
        Assert.Equal("1800", Play.Text("Canvas/InventoryPanel/Bg/Image/Bo"));
        p.Run("click Canvas/InventoryPanel/Bg/Image/BoBtn");
        Assert.Equal("1850", Coins);
        Assert.Null(Play.Find("Canvas/InventoryPanel"));
    }

    [Fact]
    public void ADayAwayEarnsTheOneHourCap()
    {
        using var p = Away(24 * 60 + 30);
        // 24 h 30 min would give 88200 at that rate, but the panel shows 3600, one hour's worth.
        Assert.Equal("3600", Play.Text("Canvas/InventoryPanel/Bg/Image/Bo"));
    }

    [Fact]
    public void OfflineEarningsAdGrantsTenfoldOnlyWhenWatched()
    {
        using var p = Away();
        // The ad button closes the panel at once, but Bo stays 50 until Finish. Then 50 + 10 ×
        // 1800 = 18050, both shown and saved.
        p.Run("click Canvas/InventoryPanel/Bg/Image/AdBtn");
        Assert.Null(Play.Find("Canvas/InventoryPanel"));
        Assert.Equal(50, Save.Bo);
        Example.Finish(Ad);
        Assert.Equal("18050", Coins);
        Assert.Contains("\"Bo\":18050", p.Accounts);
    }

    [Fact]
    public void AutosaveWritesTheSaveEveryTenSecondsWithItsTime()
    {
        using var p = Enter();
        Save.Bo = 1234;
        // An old ByTime shows that a write replaces it with the time of writing.
        Save.ByTime = new DateTime(2000, 1, 1);
        p.Run("wait 5");
        Assert.Contains("\"Bo\":1234", p.Accounts);
        Assert.DoesNotContain("\"ByTime\":\"2000", p.Accounts);
        Save.Bo = 4321;
        // 4321 is still unwritten 8 s later and written after 2 s more, which places the next
        // write between those two marks.
        p.Run("wait 8");
        Assert.Contains("\"Bo\":1234", p.Accounts);
        p.Run("wait 2");
        Assert.Contains("\"Bo\":4321", p.Accounts);
    }

    [Fact]
    public void StarsAndGuideHintsFollowTheSave()
    {
        using var p = Enter();
        // Two Bu clicks 1.1 s apart give Lxpp 1 and a first star, Xing/0, but no Xing/1.
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.1", "click Canvas/MainPanel/Bg/Bu", "wait 2");
        Assert.Equal(1, Save.Lxpp);
        Assert.NotNull(Play.Find("Canvas/MainPanel/Bg/Xing/0"));
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/Xing/1"));
        // The trader's trip spends energy; a nap in the hammock then is the guide's first step.
        p.Run("click Canvas/MainPanel/Bg/Pro", "click \"Canvas/PedlarPanel/Bg/Mx/Content/PedlarItem(Clone)\"", "click Canvas/PedlarPanel/Bg/Mx/EpBt",
            "touch joystick 0 1 2", "wait 0.6", "send GameManager InitSleepPanel", "click Canvas/SleepPanel/SleepBtn");
        // A tuple checks the hint and GuideId in one assertion. 0.6 s later, the next guide hint
        // replaces it.
        Assert.Equal(("Guide step complete!", 2), (Hint, Save.GuideId));
        p.Run("wait 0.6");
        Assert.Equal("Recruit Mia, the villager, for 30 gold.", Hint);
    }

    [Fact]
    public void PopupsShowTheirTextAndGoAway()
    {
        using var p = Enter();
        // The popups are made directly rather than through play. After 2 s, the text returned by
        // show Canvas contains no (Clone), so none of them is left.
        Tools.HinPropPanel("Herb Tea + 1");
        Tools.UpLv();
        foreach (string name in new[] { "NewsExpPanel", "GoldExpPanel" })
            UnityEngine.Object.Instantiate(Resources.Load(name), UiManager._Instance.Canvas.transform);
        Assert.Equal("Herb Tea + 1", Play.Text("Canvas/GainPanel(Clone)/Bg/Text"));
        p.Run("wait 2");
        Assert.DoesNotContain("(Clone)", p.Run("show Canvas"));
    }

    [Fact]
    public void TheBuildingSequenceRunsToItsEndAndShowsMax()
    {
        using var p = Enter();
        Play.Save0.AcctonArchive[0].Bo = 100000000;
        // Called 168 times from NBuId 1 with 100000000 coins, so NBuId ends at 169. Bu then shows
        // Max, its button is gone, and Engine.Errors must be wholly empty, with no filter.
        for (int i = 1; i <= 168; i++) UiManager._Instance.MainPanelManager.MainPanelctrl.Bu();
        p.Run("wait 4");
        Assert.Equal(169, Play.Save0.AcctonArchive[0].NBuId);
        Assert.Equal("Max", UiManager._Instance.MainPanelManager.MainPanelview.BuBo.text);
        Assert.Null(Play.Find("Canvas/MainPanel/Bg/Bu"));
        Assert.Empty(Engine.Errors);
    }
}
