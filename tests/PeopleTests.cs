/*
 * Covers the profile, wardrobe, face and rename panels, settings, mail, the pet's reward,
 * sleeping, friendship, the intro and quests. Each test sends command lines through Play and reads
 * back UI text, the save in Play.Save0 and the Accout.txt written to the save folder. Enter boots
 * into the game, A is the first archive holding gold, power, experience and reputation, Tip reads
 * the shared notice text, and Ad completes a pending ad. Many tests first walk the player with the
 * joystick and wait before sending a panel's Init message. Several check that a refusal leaves
 * every value unchanged.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PeopleTests
{
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    static Archive A { get { return Play.Save0.AcctonArchive[0]; } }
    /// <summary>
    /// Canvas/Ts/Text is where refusals and notices such as "Not enough gold" appear.
    /// </summary>
    static string Tip { get { return Play.Text("Canvas/Ts/Text"); } }
    static string[] Names(string path)
    {
        return Play.Find(path).transform.Cast<Transform>().Select(t => t.name).ToArray();
    }
    /// <summary>
    /// Finish completes the ad pending on the Canvas's Example component, and rewards granted on
    /// completion show up only after this call.
    /// </summary>
    static void Ad() { Example.Finish(UiManager._Instance.Canvas.GetComponent<Example>()); }
    static int Held { get { return Play.Save0.AcctonProp.Sum(a => a.Quantity); } }
    /// <summary>What the pet's reward rows offer, each times k as UpProp caps it at GridNumber.</summary>
    static int Offered(int k)
    {
        // Only the first three rows are item rows; the fourth is the coin row. Each row's Num
        // times k is capped at GridNumber, so a row of 3 with k 10 and a cap of 500 counts as 30.
        var rows = Play.Find("Canvas/DiePanel/Bg/Gift/Viewport/Content").transform.Cast<Transform>().Take(3);
        return rows.Sum(r => System.Math.Min(int.Parse(r.Find("Num").GetComponent<UnityEngine.UI.Text>().text) * k, A.GridNumber));
    }

    [Fact]
    public void ProfileShowsAMedalPerItemAndTheRankTitle()
    {
        using var p = Enter();
        // Entries 1 and 2 get 250 and 60000 and the rest stay at 0, giving three medal kinds.
        // Opening the profile twice checks that the medals are rebuilt, one per item entry, rather
        // than added again.
        Play.Save0.AcctonProp[1].Quantity = 250;
        Play.Save0.AcctonProp[2].Quantity = 60000;
        p.Run("click Canvas/MainPanel/Bg/PlayerBtn", "click Canvas/AccoutDesPanel/Bg/BackBtn", "click Canvas/MainPanel/Bg/PlayerBtn");
        string[] medals = Names("Canvas/AccoutDesPanel/Bg/Image/Star/Viewport/Content");
        Assert.Equal(Play.Save0.AcctonProp.Count, medals.Length);
        Assert.Equal(new[] { "Xkxa(Clone)", "Xkxc(Clone)", "Xkxg(Clone)" }, medals.Distinct().OrderBy(n => n));
        Assert.Equal("Novice Collector", Play.Text("Canvas/AccoutDesPanel/Bg/Image/Hao"));
        Assert.Equal("[ 2 / 5 ]", Play.Text("Canvas/AccoutDesPanel/Bg/Image/Tj"));
    }

    [Fact]
    public void MedalTiersAndTitleRowsFollowTheirBounds()
    {
        using var p = Enter();
        int[] qty = { 49, 50, 199, 200, 499, 500, 999, 1000, 9999, 10000, 49998, 49999 };
        for (int i = 0; i < qty.Length; i++) Play.Save0.AcctonProp[i].Quantity = qty[i];
        p.Run("click Canvas/MainPanel/Bg/PlayerBtn");
        // Character 3 of "Xkx?(Clone)" is the tier letter. The quantities straddle each bound in
        // pairs: 49 is a, 50 and 199 are b, 200 and 499 are c, 500 and 999 are d, 1000 and 9999
        // are e, 10000 and 49998 are f, and 49999 is g.
        Assert.Equal("aabbccddeeffg", "a" + string.Concat(Names("Canvas/AccoutDesPanel/Bg/Image/Star/Viewport/Content").Take(12).Select(n => n[3])));
        Assert.Equal("Keen Collector", Play.Text("Canvas/AccoutDesPanel/Bg/Image/Hao"));
        Assert.Equal("[ 9 / 20 ]", Play.Text("Canvas/AccoutDesPanel/Bg/Image/Tj"));
    }

    [Fact]
    public void TheWardrobeListsAKindAndEquipsTheChosenOne()
    {
        using var p = Enter();
        const string rows = "Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/";
        p.Run("click Canvas/MainPanel/Bg/PlayerBtn", "click Canvas/AccoutDesPanel/Bg/Clothing");
        // Rows are named by clothing id. Image marks the piece worn, 402 carries Lock, and tapping
        // 402 leaves Clothing at 4.
        Assert.Equal(new[] { "4", "400", "401", "402" }, Names(rows.TrimEnd('/')));
        Assert.Equal("Chef's Apron", Play.Text(rows + "401/Text"));
        Assert.NotNull(Play.Find(rows + "4/Image"));
        Assert.NotNull(Play.Find(rows + "402/Lock"));
        GameObject body = Play.Find("Player/Body");
        p.Run("click \"" + rows + "402\"");
        Assert.Equal(4, A.Clothing);
        p.Run("click \"" + rows + "401\"", "wait 0.1");
        Assert.Equal(401, A.Clothing);
        Assert.NotNull(Play.Find(rows + "401/Image"));
        Assert.Null(Play.Find(rows + "4/Image"));
        // Equipping replaces the Player/Body object with a new one, hence NotSame against the
        // object found before the tap.
        Assert.NotSame(body, Play.Find("Player/Body"));
    }

    [Fact]
    public void ChoosingAFaceSavesIt()
    {
        using var p = Enter();
        p.Run("send GameManager InitHeadPanel");
        Assert.Equal(3, Play.Find("Canvas/HeadPanel/Bg/HeadIcon").transform.childCount);
        p.Run("click Canvas/HeadPanel/Bg/HeadIcon/201");
        Assert.Equal(201, Play.Save0.Face);
        // Accounts reads Accout.txt, so this shows the face was written to the save file and not
        // only held in memory.
        Assert.Contains("\"Face\":201", p.Accounts);
        Assert.Null(Play.Find("Canvas/HeadPanel"));
    }

    [Fact]
    public void RenamingCostsGoldAndNeedsAName()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/PlayerBtn", "send GameManager InitRenamePanel",
            "type Canvas/RenamePanel/Bg/NameInputField Bob", "click Canvas/RenamePanel/Bg/Enter");
        Assert.Equal("Bob", A.PlayerName);
        Assert.Equal("Bob", Play.Save0.DaName);
        // The first rename leaves Gold at 0, and the second is refused for lack of gold. With 100
        // gold an empty name is then refused without charging, and the old name stays.
        Assert.Equal(0, A.Gold);
        p.Run("send GameManager InitRenamePanel", "type Canvas/RenamePanel/Bg/NameInputField Tom", "click Canvas/RenamePanel/Bg/Enter");
        Assert.Equal("Not enough gold", Tip);
        A.Gold = 100;
        p.Run("type Canvas/RenamePanel/Bg/NameInputField \"\"", "click Canvas/RenamePanel/Bg/Enter");
        Assert.Equal("Name can't be empty", Tip);
        Assert.Equal("Bob", A.PlayerName);
        Assert.Equal(100, A.Gold);
    }

    [Fact]
    public void AWatchedEnergyAdRaisesMaximumEnergy()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/DA", "click Canvas/DiaryPanel/Bg/AdBtn");
        // AdBtn closes the diary at once, but MaxPlayerPower stays at 200 until the ad is
        // finished. It then rises by 10, and the main panel's EpMax follows.
        Assert.Null(Play.Find("Canvas/DiaryPanel"));
        Assert.Equal(200, A.MaxPlayerPower);
        Ad();
        Assert.Equal(210, A.MaxPlayerPower);
        Assert.Equal("210", Play.Text("Canvas/MainPanel/Bg/PlayerBtn/EpMax"));
        Assert.Equal("Max energy +10!", Tip);
    }

    [Fact]
    public void SettingsSaveTheVolumesSwitchTheEffectsAndQuit()
    {
        using var p = Enter();
        // Each slider change is written to Accout.txt, and the music volume goes to the Canvas's
        // AudioSource. EffBtn cycles the effects: Bloom is on at High and off after the next
        // click, and a third click leaves Eff at 1.
        p.Run("click Canvas/MainPanel/Bg/SetBtn", "slide Canvas/SetPanel/Bg/MusicSlider 0.2");
        Assert.Contains("\"Music\":0.2", p.Accounts);
        Assert.Equal(0.2f, UiManager._Instance.Canvas.GetComponent<AudioSource>().volume);
        p.Run("click Canvas/SetPanel/Bg/EffBtn");
        Assert.True(Camera.main.GetComponent<Bloom>().enabled);
        Assert.Equal("Effects: High", Play.Text("Canvas/SetPanel/Bg/EffBtn/Text"));
        p.Run("click Canvas/SetPanel/Bg/EffBtn");
        Assert.False(Camera.main.GetComponent<Bloom>().enabled);
        p.Run("slide Canvas/SetPanel/Bg/SoundSlider 0.3", "click Canvas/SetPanel/Bg/EffBtn", "click Canvas/SetPanel/Bg/Quit");
        Assert.True(Application.quitRequested);
        Assert.Contains("\"Sound\":0.3", p.Accounts);
        Assert.Contains("\"Eff\":1", p.Accounts);
    }

    [Fact]
    public void TheMailboxShowsEachLettersStateAndOpeningMarksItRead()
    {
        using var p = Enter();
        // Tools.MapShift sends letters (DataManager.LetterGo); nothing calls it, so the host's send does.
        p.Run("send GameManager LetterGo", "send GameManager LetterGo", "send GameManager InitMailBoxPanel");
        // Two sends give two letters from id 400 with orderNum 2 and 3, both in state 0 and shown
        // as Unread.
        Assert.Equal(new[] { (400, 0, 2), (400, 0, 3) }, Play.Save0.maildata.Select(m => (m.Id, m.state, m.orderNum)));
        Assert.Equal("Unread", Play.Text("Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)/State"));
        p.Run("click Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)");
        // Opening marks only the first letter read, as state 1.
        Assert.Equal((1, 0), (Play.Save0.maildata[0].state, Play.Save0.maildata[1].state));
        Assert.Equal("Read", Play.Text("Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)/State"));
        Assert.Equal("Pet Treat × 2", Play.Text("Canvas/MailPanel/Bg/Name"));
        Assert.Equal("Reward: 5 gold", Play.Text("Canvas/MailPanel/Bg/Gold"));
        p.Run("click Canvas/MailPanel/Bg/ON");
        // Accepting without two of item entry 7 is refused, and both letters are kept.
        Assert.Equal("Not enough items", Tip);
        Assert.Equal(2, Play.Save0.maildata.Count);
        Play.Save0.AcctonProp[7].Quantity = 2;
        int power = A.PlayerPower;
        A.MaxExp = 100;
        p.Run("click Canvas/MailPanel/Bg/ON");
        Assert.Null(Play.Find("Canvas/MailPanel"));
        Assert.Equal(new[] { 3 }, Play.Save0.maildata.Select(m => m.orderNum));
        Assert.Equal(0, Tools.PropNum(7));
        // Accepting pays 5 gold on top of 100, 2 reputation (Mw) and 2 experience, and costs 1
        // power. It also removes the letter and uses up both treats, while the remaining letter,
        // orderNum 3, is still unread.
        Assert.Equal((105, 2, power - 1, 2), (A.Gold, A.Mw, A.PlayerPower, A.Exp));
        Assert.Equal("Unread", Play.Text("Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)/State"));
    }

    [Fact]
    public void SmallPanelsOpenShowWhatTheyFillAndClose()
    {
        using var p = Enter();
        // MessagePanel's PlayerBtn closes it and opens the profile. HomelandBtn shows LoadPanel,
        // and three seconds later the Main scene is active with Bo showing 60.
        p.Run("send GameManager InitMessagePanel", "click Canvas/MessagePanel/Bg/PlayerBtn");
        Assert.Null(Play.Find("Canvas/MessagePanel"));
        Assert.Equal("Novice Collector", Play.Text("Canvas/AccoutDesPanel/Bg/Image/Hao"));
        p.Run("send GameManager InitMessagePanel", "click Canvas/MessagePanel/Bg/HomelandBtn");
        Assert.NotNull(Play.Find("Canvas/LoadPanel"));
        p.Run("wait 3");
        Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("60", Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        p.Run("send GameManager InitMessagePanel", "click Canvas/MessagePanel/Bg/BackBtn",
            "send GameManager InitHintPanel");
        Assert.Null(Play.Find("Canvas/MessagePanel"));
        // With nothing set for them, HintText and ClassText are filled as empty strings.
        Assert.Equal("", Play.Text("Canvas/HintPanel/Bg/HintText"));
        p.Run("send Canvas/HintPanel Back", "send GameManager InitNoticePanel", "send GameManager InitParticularsPanel");
        Assert.Null(Play.Find("Canvas/HintPanel"));
        Assert.NotNull(Play.Find("Canvas/NoticePanel"));
        Assert.Equal("", Play.Text("Canvas/ParticularsPanel/Bg/ClassText"));
        p.Run("click Canvas/ParticularsPanel/Bg/BackBtn");
        Assert.Null(Play.Find("Canvas/ParticularsPanel"));
    }

    [Fact]
    public void ThePetsRewardAddsItsItemsAndCoinsOrTenfoldAfterAnAd()
    {
        using var p = Enter();
        // After 125 seconds the pet can be tapped, which opens DiePanel with three item rows and a
        // coin row of 10.
        p.Run("wait 125", "click TipPet/Pet");
        Transform coins = Play.Find("Canvas/DiePanel/Bg/Gift/Viewport/Content").transform.GetChild(3);
        Assert.Equal((" Coins", "10"), (coins.Find("Text").GetComponent<UnityEngine.UI.Text>().text, coins.Find("Num").GetComponent<UnityEngine.UI.Text>().text));
        // Expected totals are taken before Btn: held items plus one share of each row, and 10 more
        // Bo.
        int held = Held + Offered(1);
        long bo = A.Bo + 10;
        p.Run("click Canvas/DiePanel/Bg/Btn");
        Assert.Equal((held, bo), (Held, A.Bo));
        Assert.Equal(bo.ToString(), Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        Assert.Contains("\"Bo\":" + bo, p.Accounts);
        Assert.Null(Play.Find("Canvas/DiePanel"));
        // Emptying every stack lets Held after the ad equal the tenfold offer alone.
        Play.Save0.AcctonProp.ForEach(a => a.Quantity = 0);
        // GBtn starts an ad and keeps the panel open; completing the ad pays ten times the rows
        // and 100 coins.
        p.Run("wait 190", "click TipPet/Pet", "click Canvas/DiePanel/Bg/GBtn");
        Assert.NotNull(Play.Find("Canvas/DiePanel"));
        (held, bo) = (Offered(10), A.Bo + 100);
        Ad();
        Assert.Equal((held, bo), (Held, A.Bo));
        Assert.Null(Play.Find("Canvas/DiePanel"));
    }

    [Fact]
    public void SleepingRefillsPowerUpToItsMaximumAndWakingCloses()
    {
        using var p = Enter();
        p.Run("touch joystick 0 1 2", "wait 0.6");
        A.PlayerPower = 150;
        // With GuideId 400, sleeping completes that guide step, moves it to 401 and, 0.6 seconds
        // later, shows the next step's hint.
        A.GuideId = 400;
        p.Run("send GameManager InitSleepPanel", "click Canvas/SleepPanel/SleepBtn");
        Assert.Equal(("Guide step complete!", 401), (Tip, A.GuideId));
        p.Run("wait 0.6");
        Assert.Equal("Make friends with Old Tom.", Tip);
        p.Run("wait 2.5");
        // While the player sleeps, the body and main panel are gone and the hammock is shown.
        // Power refills over time, so 2.5 seconds in it lies between 156 and 199.
        Assert.Null(Play.Find("Player/Body"));
        Assert.Null(Play.Find("Canvas/MainPanel"));
        Assert.NotNull(Play.Find("Hammock(Clone)/Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Bulk_025_03"));
        Assert.InRange(A.PlayerPower, 156, 199);
        p.Run("wait 30");
        // After 30 more seconds power has reached its maximum of 200 and sleep has ended by
        // itself. CmBtn then starts an ad that raises the maximum to 210, and SleepBtn closes the
        // panel and restores the body and main panel.
        Assert.Equal((200, false), (A.PlayerPower, UiManager._Instance.SleepPanelManager.SleepPanelctrl.isSleep));
        p.Run("click Canvas/SleepPanel/Tips/CmBtn");
        Ad();
        Assert.Equal(210, A.MaxPlayerPower);
        p.Run("click Canvas/SleepPanel/SleepBtn");
        Assert.Null(Play.Find("Canvas/SleepPanel"));
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        Assert.NotNull(Play.Find("Player/Body"));
        Assert.Contains("\"MaxPlayerPower\":210", p.Accounts);
    }

    [Fact]
    public void AnswersCostPowerAndMoveFriendshipUpToALevelAndItsReward()
    {
        using var p = Enter();
        const string option = "Canvas/FavorabilityPanel/Bg/OptionObject/FavoranilityItem(Clone)";
        // After walking down, the favorability panel shows Old Tom at level 2 with 0 of 10
        // experience.
        p.Run("touch joystick 0 -1 2", "wait 0.6", "send GameManager InitFavorabilityPanel");
        Assert.Equal(("Old Tom", "Lv2", "0 / 10"), (Play.Text("Canvas/FavorabilityPanel/Bg/Name"), Play.Text("Canvas/FavorabilityPanel/Bg/LVText"), Play.Text("Canvas/FavorabilityPanel/Bg/PresentEXP")));
        int power = A.PlayerPower;
        p.Run("click " + option);
        Assert.Null(Play.Find("Canvas/FavorabilityPanel"));
        // An answer costs 2 power and gives 5 friendship experience; the panel closes and Tom
        // replies in his bubble.
        Assert.Equal((power - 2, 5), (A.PlayerPower, Play.Save0.Frienddata[0].Exp));
        Assert.Equal("Glad you stopped by!", Play.Text("Tom(Clone)/ND/NBack/NameShow"));
        Play.Save0.AcctonProp[7].Quantity = 1;
        p.Run("send GameManager InitFavorabilityPanel");
        Assert.Equal("Pet Treat × 1", Play.Text("Canvas/FavorabilityPanel/Bg/PropIcon/Text"));
        p.Run("click " + option);
        // Once entry 7 is held, the option shows it. Answering uses the item up, raises Tom to
        // level 3 with Exp back at 0 and pays 2 reputation; at that level the panel no longer
        // opens and Tom says so instead.
        Assert.Equal((3, 0, 2), (Play.Save0.Frienddata[0].Lv, Play.Save0.Frienddata[0].Exp, A.Mw));
        Assert.Equal(0, Tools.PropNum(7));
        Assert.Contains("\"Frienddata\":[{\"Id\":400,\"Lv\":3", p.Accounts);
        p.Run("send GameManager InitFavorabilityPanel");
        Assert.Null(Play.Find("Canvas/FavorabilityPanel"));
        Assert.Equal("We're already the best of friends!", Play.Text("Tom(Clone)/ND/NBack/NameShow"));
    }

    [Fact]
    public void AnAnswerWithoutItsPowerOrItemIsTurnedAway()
    {
        using var p = Enter();
        const string option = "Canvas/FavorabilityPanel/Bg/OptionObject/FavoranilityItem(Clone)";
        p.Run("touch joystick 0 -1 2", "wait 0.6");
        // One power is below the 2 an answer costs, so the answer is refused and friendship stays
        // at 0.
        A.PlayerPower = 1;
        p.Run("send GameManager InitFavorabilityPanel", "click " + option);
        Assert.Equal(("Not enough energy", 0), (Tip, Play.Save0.Frienddata[0].Exp));
        A.PlayerPower = 100;
        // AskId 401 asks for an item that is not held. The refusal takes no power and keeps the
        // same ask and the open panel.
        Play.Save0.Frienddata[0].AskId = 401;
        p.Run("send GameManager InitFavorabilityPanel", "click " + option);
        Assert.Equal(("Not enough items", 100, 401), (Tip, A.PlayerPower, Play.Save0.Frienddata[0].AskId));
        Assert.NotNull(Play.Find("Canvas/FavorabilityPanel"));
    }

    [Fact]
    public void TheIntroPlaysOnceWhenThePlayerEntersItsTrigger()
    {
        using var p = Enter();
        // Walking up and right enters the intro trigger, which hides the main panel and plays
        // timed lines: the player's line, then Tom's 2.1 seconds later, and then the guide panel
        // closes.
        p.Run("touch joystick 1 1 2");
        Assert.NotNull(Play.Find("Canvas/GuidePanel/Bg/Bu"));
        Assert.Null(Play.Find("Canvas/MainPanel"));
        Assert.Equal("Where am I? What a quiet little valley...", Play.Text("Player/ND/NBack/NameShow"));
        p.Run("wait 2.1");
        Assert.Equal("Welcome, innkeeper! The old inn is yours now.", Play.Text("Tom/ND/NBack/NameShow"));
        p.Run("wait 2");
        Assert.Null(Play.Find("Canvas/GuidePanel"));
        Assert.Equal(49f, Play.Find("Player").transform.position.x, 0);
        p.Run("wait 3");
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
        // Play carries on with a player where the scene left it, walked by the stick.
        Vector3 end = UiManager._Instance.player.transform.position;
        // The scene leaves the player at x 49, z 51, and stick input keeps moving the player from
        // there.
        Assert.Equal(49f, end.x, 0);
        Assert.Equal(51f, end.z, 0);
        p.Run("touch joystick 1 1 1");
        Assert.NotEqual(end, Play.Find("Player").transform.position);
        // Engine.Errors stays empty, the Intro object is gone, and plot 400 is recorded once.
        Assert.Empty(Engine.Errors);
        Assert.Null(Play.Find("Intro"));
        Assert.Equal(400, Play.Save0.PlayerPlot.Single().ID);
        p.Run("click Canvas/MainPanel/Bg/SetBtn");
        p.Run("click Canvas/SetPanel/Bg/Quit");
        // After quitting and rebooting over the same save, the recorded plot keeps the intro from
        // playing again on the same walk.
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        Assert.Null(Play.Find("Intro"));
        p.Run("touch joystick 1 1 2", "wait 1");
        Assert.Null(Play.Find("Canvas/GuidePanel"));
        Assert.NotNull(Play.Find("Canvas/MainPanel"));
    }

    [Fact]
    public void AQuestIsTakenItsKillCountsAndHandingItInPays()
    {
        using var p = Enter();
        A.Hp = 100;
        p.Run("touch joystick 0 -1 2", "wait 0.6", "send GameManager InitTaskPanel");
        // The first quest the panel offers asks for one Wolf.
        Assert.Equal(("Accept", "Wolf: 1"), (Play.Text("Canvas/TaskPanel/Bg/OBtn/Text"), Play.Text("Canvas/TaskPanel/Bg/PropTips")));
        p.Run("click Canvas/TaskPanel/Bg/OBtn");
        Assert.Equal(("Quest accepted!", 1), (Tip, Play.Save0.PlayrTask.Single().State));
        p.Run("touch joystick 0 1 2", "touch joystick -1 0 1", "wait 1", "touch joystick -1 0 0.3", "wait 0.6");
        // Each round sends PlayerAttack, then SubtractHp and OutBusy on the body. After four
        // rounds the kill count is 1 and State is 2, so the quest can be handed in.
        for (int i = 0; i < 4; i++) p.Run("send Player PlayerAttack", "send Player/Body SubtractHp", "send Player/Body OutBusy");
        Assert.Equal((1, 2), (Play.Save0.PlayrTask[0].Number, Play.Save0.PlayrTask[0].State));
        p.Run("touch joystick 1 0 1.3", "touch joystick 0 -1 2", "wait 0.6", "send GameManager InitTaskPanel");
        Assert.Equal("Complete", Play.Text("Canvas/TaskPanel/Bg/OBtn/Text"));
        int gold = A.Gold, exp = A.Exp;
        p.Run("click Canvas/TaskPanel/Bg/OBtn");
        // Handing in sets State to 3 and pays 50 gold and 20 experience, and the panel moves on to
        // the next quest's text.
        Assert.Equal((3, gold + 50, exp + 20), (Play.Save0.PlayrTask[0].State, A.Gold, A.Exp));
        Assert.Equal("Bring me two feathers for my pillow, would you?", Play.Text("Canvas/TaskPanel/Bg/ShowTips"));
    }

    [Fact]
    public void AnItemQuestIsHandedInOnlyWithItsItems()
    {
        using var p = Enter();
        // A finished quest 400 (State 3) is added first so that the panel offers the next quest,
        // one that needs items. The two Init and click pairs accept it and then try to hand it in.
        Play.Save0.PlayrTask.Add(new PlayrTask { Id = 400, State = 3 });
        p.Run("touch joystick 0 -1 2", "wait 0.6", "send GameManager InitTaskPanel", "click Canvas/TaskPanel/Bg/OBtn",
            "send GameManager InitTaskPanel", "click Canvas/TaskPanel/Bg/OBtn");
        Assert.Equal(("You don't have the required items", 2, 100), (Tip, Play.Save0.PlayrTask[1].State, A.Gold));
        // With two of entry 17 the hand-in succeeds, adds 30 gold to the 100 and uses up both
        // items.
        Play.Save0.AcctonProp[17].Quantity = 2;
        p.Run("click Canvas/TaskPanel/Bg/OBtn");
        Assert.Equal((3, 130, 0), (Play.Save0.PlayrTask[1].State, A.Gold, Tools.PropNum(17)));
        Assert.Equal("OK", Play.Text("Canvas/TaskPanel/Bg/OBtn/Text"));
    }

    [Fact]
    public void RefusingLettersLowersReputationNoFurtherThanZero()
    {
        using var p = Enter();
        p.Run("send GameManager LetterGo", "send GameManager LetterGo", "send GameManager InitMailBoxPanel", "click Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)", "click Canvas/MailPanel/Bg/OFF");
        // Refusing removes the letter, and reputation that is already at 0 stays at 0. With no
        // letters left, the mailbox shows its empty tip.
        Assert.Equal((0, 1), (A.Mw, Play.Save0.maildata.Count));
        p.Run("click Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)", "click Canvas/MailPanel/Bg/OFF");
        Assert.Equal((0, 0), (A.Mw, Play.Save0.maildata.Count));
        Assert.Equal("No mail yet", Play.Text("Canvas/MailBoxPanel/Bg/Tips"));
    }

    [Fact]
    public void SleepingAtFullPowerClosesWithTheHint()
    {
        using var p = Enter();
        p.Run("touch joystick 0 1 2", "wait 0.6", "send GameManager InitSleepPanel", "click Canvas/SleepPanel/SleepBtn");
        // At full power the panel closes with a hint, and sleep never starts.
        Assert.Equal(("Your energy is already full", false), (Tip, UiManager._Instance.isSleepNow));
        Assert.Null(Play.Find("Canvas/SleepPanel"));
    }
}
