/*
 * Drives the village scene through Play's typed lines and checks what the game's objects and saved
 * player data show afterwards: rooms and guests, trucks in their slots, recruited family members
 * sent to work, the trader's trips, served orders, fed animals, gathering and the lamps. Most
 * tests start from Enter, then use Near to stand the player beside an object so that the panels
 * opened by "send" lines act on it. Where timing varies, a test repeats "wait 1" up to a cap and
 * asserts afterwards. Arc, Hint and Has read live state on each access, so they see what the lines
 * just run changed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VillageTests
{
    /// <summary>
    /// The caller owns the returned Play and must dispose it; Dispose resets the engine and deletes
    /// the save folder, so a leaked Play would leave state for the next test.
    /// </summary>
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    /// <summary>
    /// Holds no reference; each access reads whatever playerdata UiManager holds at that moment, so
    /// after Boot it follows the reloaded data.
    /// </summary>
    static Archive Arc { get { return Play.Save0.AcctonArchive[0]; } }
    static string Hint { get { return Play.Text("Canvas/Ts/Text"); } }
    static int Has(int propId) { return Tools.PropNum(propId); }

    /// <summary>The object the inn's spot (mapreb row id) holds, by the name RestoreT gives it.</summary>
    static string Spot(int id) { return "Sroot/" + DataManager._Instance.mapreb.FindIndex(r => r.Id == id); }

    /// <summary>
    /// The player stands by obj and lets go of the stick: the game's search (FindEB) targets what
    /// is under it, the target the panels opened with send read.
    /// </summary>
    static GameObject Near(Play p, GameObject obj)
    {
        // The touch and wait run after the move, so the search starts from the new position rather
        // than the old one.
        UiManager._Instance.player.transform.position = obj.transform.position;
        p.Run("touch joystick 0 0 0.02", "wait 0.6");
        return obj;
    }

    /// <summary>Recruits the village's villager, then starts again: the family member it became.</summary>
    static GameObject Member(Play p)
    {
        Near(p, Play.Find("Recruit(Clone)"));
        // Checking the name before recruiting ties the later asserts to this villager.
        Assert.Equal("Mia", Play.Text("Recruit(Clone)/ND/NBack/NameShow"));
        p.Run("send GameManager InitRecPanel", "click Canvas/RecPanel/Bg/RecBtn", "wait 2");
        // Boot keeps the save folder (only Dispose deletes it), so the second entry loads the
        // recruit from what was saved; callers check that the object found under the same name
        // carries FamilyAi.
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return Play.Find("Recruit(Clone)");
    }

    /// <summary>Builds the first room, then runs "wait 1" until a guest sits in it; the player is by them.</summary>
    static void BySeatedGuest(Play p)
    {
        p.Run("click Canvas/MainPanel/Bg/Bu");
        var seats = Play.Find("Broot/0").transform;
        // A guest counts as seated within 0.5 units of its parent; one still walking is farther
        // off.
        System.Func<ShopNpcMove> seated = () => seats.GetComponentsInChildren<ShopNpcMove>().FirstOrDefault(g => Vector3.Distance(g.transform.position, g.transform.parent.position) < 0.5f);
        // If no guest sits within 150 waits, seated() is null and the Near call below throws
        // instead of failing an assert.
        for (int i = 0; i < 150 && seated() == null; i++) p.Run("wait 1");
        Near(p, seated().gameObject);
    }

    /// <summary>Runs "wait 1" until a guest walking in (a ShopNpcMove) is there.</summary>
    static GameObject Guest(Play p)
    {
        // FindObjectOfType returns null while none exists, so the loop ends once one appears;
        // after 60 waits with none the return throws.
        for (int i = 0; i < 60 && Object.FindObjectOfType<ShopNpcMove>() == null; i++) p.Run("wait 1");
        return Object.FindObjectOfType<ShopNpcMove>().gameObject;
    }

    [Fact]
    public void GuestsTakeTheBuiltRoomAndPay()
    {
        using var p = Enter();
        // Clicking Bu builds the first room; 110 seconds gives guests time to walk in.
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 110");
        var room = Play.Find("Broot/0");
        Assert.Equal(2, room.GetComponent<Room>().MaxNpc);
        // A guest belongs to the room when its parent's parent is the room, that is, it sits under
        // one of the room's children.
        Assert.Contains(room.GetComponentsInChildren<ShopNpcMove>(), g => g.transform.parent.parent == room.transform);
        Assert.True(Arc.Bo > 50);
        // The panel text must show the same Bo as the archive, so display and data agree.
        Assert.Equal(Arc.Bo.ToString(), Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
    }

    /// <summary>From now on only the portal brings visitors, and only trucks: the scenery's guest timers stop.</summary>
    static void TrucksOnly()
    {
        // Only running objects and in-memory rows change here, so the save-quit test calls this
        // again after Boot.
        DataManager._Instance.innguest.RemoveAll(g => g.InnId == 0);
        // CancelInvoke with no arguments stops every pending Invoke and InvokeRepeating on that
        // one component.
        Object.FindObjectOfType<Feitinggo>().CancelInvoke();
        Object.FindObjectOfType<Fuhuogo>().CancelInvoke();
    }

    [Fact]
    public void ASaveQuitWithTheInnFullAndATruckParkedAdmitsGuestsAndParksTrucksAgain()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Bu");
        // Play until the game's own save (every 10 s) has the inn full, then a truck in the first bay.
        for (int i = 0; i < 300 && !p.Accounts.Contains("\"NPp\":12,"); i++) p.Run("wait 1");
        TrucksOnly();
        // The save is JSON text, so these are exact substring matches on what was written to disk,
        // not on memory.
        for (int i = 0; i < 60 && !p.Accounts.Contains("{\"Id\":100,\"Num\":1}"); i++) p.Run("wait 1");
        Assert.Contains("\"NPp\":12,", p.Accounts);
        Assert.Contains("{\"Id\":100,\"Num\":1}", p.Accounts);
        // Boot here stands for quitting and restarting on the same save.
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        // A guest takes the room again; then a truck parks in the first bay.
        for (int i = 0; i < 300 && !Play.Find("Broot/0").GetComponentsInChildren<ShopNpcMove>().Any(); i++) p.Run("wait 1");
        Assert.NotEmpty(Play.Find("Broot/0").GetComponentsInChildren<ShopNpcMove>());
        TrucksOnly();
        // Row 100 of mappron gives the first bay's world position; a truck within 0.5 units of it
        // counts as parked.
        MapPron first = DataManager._Instance.mappron.Find(r => r.Id == 100);
        Vector3 bay = new Vector3(first.PositionX, first.PositionY, first.PositionZ);
        System.Func<bool> parked = () => Object.FindObjectsOfType<ShopCar>().Any(c => Vector3.Distance(c.transform.position, bay) < 0.5f);
        for (int i = 0; i < 30 && !parked(); i++) p.Run("wait 1");
        Assert.True(parked());
        // NCar must equal the number of slots 100 to 102 holding Num 1, so the archive's count
        // agrees with the restored slots.
        Assert.Equal(Play.Save0.mapPn.Count(s => s.Id >= 100 && s.Id <= 102 && s.Num == 1), Arc.NCar);
    }

    [Fact]
    public void TrucksParkInASlotAndPayOnTheirTimer()
    {
        using var p = Enter();
        TrucksOnly();
        p.Run("wait 16");
        // The truck takes the first free slot (mapPn Num 0) and parks at its mappron place.
        MapPron slot = DataManager._Instance.mappron.Find(r => r.Id == Play.Save0.mapPn.Single(s => s.Num == 1 && s.Id < 600).Id);
        Vector3 bay = new Vector3(slot.PositionX, slot.PositionY, slot.PositionZ);
        Assert.Contains(Object.FindObjectsOfType<ShopCar>(), c => Vector3.Distance(c.transform.position, bay) < 0.2f);
        // 32 / 5 is integer division, so the expected Bo is 60 + 6 = 66.
        Assert.Equal(60 + 32 / 5, Arc.Bo);
        p.Run("wait 25");
        Assert.Contains(Object.FindObjectsOfType<ShopCar>(), c => Vector3.Distance(c.transform.position, bay) < 0.2f);
        // At least 66 + 6 + 32 = 104: Bo has grown by 32 or more while the truck stayed in its
        // bay.
        Assert.True(Arc.Bo >= 66 + 32 / 5 + 32);
    }

    [Fact]
    public void AGuestArrivingBeforeTheRoomIsBuiltLeaves()
    {
        using var p = Enter();
        // The opposite of TrucksOnly: only InnId 0 rows stay, so the visitor is a guest on foot.
        DataManager._Instance.innguest.RemoveAll(g => g.InnId != 0);
        var guest = Guest(p);
        // MaxNpc 0 shows the room is not built yet.
        Assert.Equal(0, Play.Find("Broot/0").GetComponent<Room>().MaxNpc);
        p.Run("wait 200");
        // A destroyed Unity object compares as false, so this checks the guest was destroyed.
        Assert.False(guest);
        Assert.True(Arc.Bo >= 60 + 32);
        // No errors may be logged while the guest finds no room.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARecruitedVillagerComesBackToWorkAndBringsGoods()
    {
        using var p = Enter();
        var member = Member(p);
        Vector3 home = member.transform.position;
        Assert.NotNull(member.GetComponent<FamilyAi>());
        p.Run("wait 10");
        // After 10 seconds the member has moved from where it was found.
        Assert.NotEqual(home, member.transform.position);

        Near(p, member);
        p.Run("send GameManager InitEntPanel", "click Canvas/EntPanel/Bg/EntBg/Work/EntItem(Clone)", "click Canvas/EntPanel/Bg/EntBg/EntBtn");
        Assert.Equal(2, Play.Save0.myfamily[0].state);
        // Gold was 70 after recruiting, so sending to work cost 50.
        Assert.Equal(70 - 50, Arc.Gold);
        p.Run("wait 20");
        Near(p, member);
        p.Run("send GameManager InitEntPanel");
        // PropN is read before collecting; the panel text and the gained prop 54 must both equal
        // it.
        int n = Play.Save0.myfamily[0].PropN;
        Assert.Equal("Timber x " + n, Play.Text("Canvas/EntPanel/Bg/ProBg/Text"));
        p.Run("click Canvas/EntPanel/Bg/ProBg/ProBtn");
        Assert.Equal(n, Has(54));
        Assert.Equal(3, Play.Save0.myfamily[0].state);
        p.Run("wait 20");
        // 20 more seconds bring state from 3 back to 1.
        Assert.Equal(1, Play.Save0.myfamily[0].state);
    }

    [Fact]
    public void SendingOrCollectingIsRefusedWithoutAChoiceGoldOrBagRoom()
    {
        using var p = Enter();
        Near(p, Member(p));
        p.Run("send GameManager InitEntPanel", "click Canvas/EntPanel/Bg/EntBg/EntBtn");
        // Sending with no work item chosen is refused with hint 753.
        Assert.Equal(Tools.StrHin(753), Hint);
        // 49 is one below the 50 that sending costs in the test above.
        Arc.Gold = 49;
        p.Run("click Canvas/EntPanel/Bg/EntBg/Work/EntItem(Clone)", "click Canvas/EntPanel/Bg/EntBg/EntBtn");
        Assert.Equal(Tools.StrHin(536), Hint);
        Assert.Equal(1, Play.Save0.myfamily[0].state);

        // State 2 with 3 of prop 54 waiting, 99 already held and GridNumber 0: collecting is
        // refused with hint 719, and both the held count and state stay unchanged.
        Play.Save0.myfamily[0].state = 2;
        Play.Save0.myfamily[0].Prop = 54;
        Play.Save0.myfamily[0].PropN = 3;
        Play.Save0.AcctonProp[54].Quantity = 99;
        Arc.GridNumber = 0;
        p.Run("send GameManager InitEntPanel", "click Canvas/EntPanel/Bg/ProBg/ProBtn");
        Assert.Equal(Tools.StrHin(719), Hint);
        Assert.Equal(99, Has(54));
        Assert.Equal(2, Play.Save0.myfamily[0].state);
    }

    [Fact]
    public void TheTraderMakesOneTripAtATimeAndBringsGoods()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Pro", "click \"Canvas/PedlarPanel/Bg/Mx/Content/PedlarItem(Clone)\"",
            "click Canvas/PedlarPanel/Bg/Mx/EpBt");
        Assert.Equal(190, Arc.PlayerPower);
        p.Run("wait 5");
        // The trader's first child has left (60, 2, 50) after 5 seconds.
        Assert.NotEqual(new Vector3(60, 2, 50), UiManager._Instance.Mnpc.transform.GetChild(0).position);
        p.Run("click Canvas/MainPanel/Bg/Pro");
        // Reopened during a trip, the route list is not found; Unity's null compares false.
        Assert.False(Play.Find("Canvas/PedlarPanel/Bg/Mx"));
        p.Run("click Canvas/PedlarPanel/Bg/Text/LqBtn");
        // Collecting before the trip ends shows language entry 330.
        Assert.Equal(DataManager._Instance.language[330].StrShow, Hint);
        p.Run("click Canvas/PedlarPanel/Bg/ON", "wait 20", "click Canvas/MainPanel/Bg/Pro");
        Assert.Equal(2, UiManager._Instance.TuanOK);
        Assert.Equal(new Vector3(69, 2, 60), UiManager._Instance.Mnpc.transform.GetChild(0).position);
        // Each letter's Id and state are kept to check later that the bag gained at least state of
        // that prop.
        var goods = Play.Save0.maildata.Select(m => (m.Id, m.state)).ToList();
        Assert.Equal(3, goods.Sum(g => g.state));
        // The goods letter's Delete runs DelMail: no task shares its Id, so letter and panel stay.
        p.Run("send GameManager InitMailBoxPanel", "click \"Canvas/MailBoxPanel/Bg/Mail/MailItem(Clone)[1]\"", "click Canvas/MailPanel/Bg/Del");
        // One tuple assert checks both that the letter count is unchanged and that the button
        // still reads Delete.
        Assert.Equal((goods.Count, "Delete"), (Play.Save0.maildata.Count, Play.Text("Canvas/MailPanel/Bg/Del/Text")));
        p.Run("click Canvas/MailPanel/Bg/BackBtn", "click Canvas/MainPanel/Bg/Pro", "click Canvas/PedlarPanel/Bg/Text/LqBtn");
        Assert.All(goods, g => Assert.True(Has(g.Id) >= g.state));
        // Collecting resets TuanOK from 2 to 0.
        Assert.Equal(0, UiManager._Instance.TuanOK);
    }

    [Fact]
    public void TheTraderWaitsForAChosenRouteAndTheEnergyForIt()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Pro", "click Canvas/PedlarPanel/Bg/Mx/EpBt");
        Assert.Equal(DataManager._Instance.language[49].StrShow, Hint);
        // 9 energy is refused with language entry 3 even with a route chosen.
        Arc.PlayerPower = 9;
        p.Run("click \"Canvas/PedlarPanel/Bg/Mx/Content/PedlarItem(Clone)\"", "click Canvas/PedlarPanel/Bg/Mx/EpBt");
        Assert.Equal(DataManager._Instance.language[3].StrShow, Hint);
        // Reopened, the panel has no route chosen.
        Arc.PlayerPower = 200;
        p.Run("click Canvas/PedlarPanel/Bg/ON", "click Canvas/MainPanel/Bg/Pro", "click Canvas/PedlarPanel/Bg/Mx/EpBt");
        Assert.Equal(DataManager._Instance.language[49].StrShow, Hint);
        // TuanOK stays 0: neither refused start began a trip.
        Assert.Equal(0, UiManager._Instance.TuanOK);
    }

    [Fact]
    public void TheChosenPetFollowsTheTrader()
    {
        using var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn");
        // Pet is set after the enter click and before the 2-second wait, on DataManager's archive
        // rather than Save0.
        DataManager._Instance.Curret.AcctonData[0].AcctonArchive[0].Pet = 1;
        p.Run("wait 2", "click Canvas/MainPanel/Bg/Pro", "click \"Canvas/PedlarPanel/Bg/Mx/Content/PedlarItem(Clone)\"",
            "click Canvas/PedlarPanel/Bg/Mx/EpBt", "wait 8");
        var pet = UiManager._Instance.Pet.transform;
        Assert.NotNull(pet.GetComponent<PetGo>());
        Assert.NotEqual(new Vector3(60, 2, 50), pet.position);
        // After 8 seconds the pet is within 3 units of the trader.
        Assert.InRange(Vector3.Distance(pet.position, UiManager._Instance.Mnpc.transform.GetChild(0).position), 0, 3);
    }

    [Fact]
    public void AGuestsOrderIsServedWithItsItemOnly()
    {
        using var p = Enter();
        BySeatedGuest(p);
        p.Run("send GameManager InitNpcRequirePanel");
        Assert.Equal("Bread × 1", Play.Text("Canvas/NpcRequirePanel/Bg/Prop/Number"));
        p.Run("click Canvas/NpcRequirePanel/Bg/EnterBtn");
        // Serving without the item is refused with hint 511 and Gold stays 100.
        Assert.Equal(Tools.StrHin(511), Hint);
        Assert.Equal(100, Arc.Gold);
        Play.Save0.AcctonProp[51].Quantity = 1;
        p.Run("click Canvas/NpcRequirePanel/Bg/EnterBtn");
        // One of prop 51 serves the order: Gold goes from 100 to 105 and the prop is used up.
        Assert.Equal(105, Arc.Gold);
        Assert.Equal(0, Has(51));
        Assert.False(Play.Find("Canvas/NpcRequirePanel"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARecommendedDishIsChosenThenServedForItsPrice()
    {
        using var p = Enter();
        BySeatedGuest(p);
        p.Run("send GameManager InitNpcRequirePanel", "click Canvas/NpcRequirePanel/Bg/LeadBtn");
        // Asking for a recommendation before choosing a dish gives hint 765.
        Assert.Equal(Tools.StrHin(765), Hint);
        p.Run("click Canvas/NpcRequirePanel/Bg/Menu/MenuItem(Clone)", "click Canvas/NpcRequirePanel/Bg/LeadBtn");
        Assert.Equal("Egg × 1", Play.Text("Canvas/NpcRequirePanel/Bg/Prop/Number"));
        // Recommending changes the order to Egg and spends 2 of PlayerPower (200 to 198).
        Assert.Equal(198, Arc.PlayerPower);
        Play.Save0.AcctonProp[53].Quantity = 1;
        p.Run("click Canvas/NpcRequirePanel/Bg/EnterBtn");
        // The recommended dish pays 8, 100 to 108, against 5 for the original order.
        Assert.Equal(108, Arc.Gold);
        Assert.Equal(0, Has(53));
    }

    [Fact]
    public void AVillagerJoinsForGold()
    {
        using var p = Enter();
        var villager = Near(p, Play.Find("Recruit(Clone)"));
        p.Run("send GameManager InitRecPanel");
        Assert.Equal("Mia", Play.Text("Canvas/RecPanel/Bg/Image/Name"));
        p.Run("click Canvas/RecPanel/Bg/RecBtn", "wait 2");
        Assert.Equal(70, Arc.Gold);
        Assert.False(villager);
        // The saved file must hold the member with Id 5 at state 1 first in myfamily.
        Assert.Contains("\"myfamily\":[{\"Id\":5,\"state\":1", p.Accounts);
    }

    [Fact]
    public void RecruitingNeedsTheBedAndTheGold()
    {
        using var p = Enter();
        Near(p, Play.Find("Recruit(Clone)"));
        // Uses the same mapreb index as Spot; Npcid 0 on that entry is refused with hint 748.
        Play.Save0.completed[DataManager._Instance.mapreb.FindIndex(r => r.Id == 112)].Npcid = 0;
        p.Run("send GameManager InitRecPanel", "click Canvas/RecPanel/Bg/RecBtn");
        Assert.Equal(Tools.StrHin(748), Hint);
        Play.Save0.completed[DataManager._Instance.mapreb.FindIndex(r => r.Id == 112)].Npcid = 56;
        // With Npcid restored, 29 gold is refused with hint 516; state stays 0 and the villager
        // remains.
        Arc.Gold = 29;
        p.Run("send GameManager InitRecPanel", "click Canvas/RecPanel/Bg/RecBtn");
        Assert.Equal(Tools.StrHin(516), Hint);
        Assert.Equal(0, Play.Save0.myfamily[0].state);
        Assert.True(Play.Find("Recruit(Clone)"));
    }

    [Fact]
    public void AFedHenRunsHomeAndLaysAfterItsTime()
    {
        using var p = Enter();
        p.Run(BuildTests.Place(704));
        var hen = Near(p, Play.Find("BuildD/Build/Animals/Hen"));
        p.Run("send GameManager InitRaisePanel", "click Canvas/RaisePanel/Bg/RaiesBtn");
        // Feeding with no prop 52 gives the same hint 511 as serving without the item.
        Assert.Equal(Tools.StrHin(511), Hint);
        Play.Save0.AcctonProp.Find(a => a.Id == 52).Quantity = 2;
        Arc.PlayerPower = 4;
        var cow = Near(p, Play.Find("BuildD/Build/Animals/Cow"));
        p.Run("send GameManager InitRaisePanel");
        Assert.Equal("Cow", Play.Text("Canvas/RaisePanel/Bg/Name"));
        p.Run("click Canvas/RaisePanel/Bg/RaiesBtn");
        // With two of prop 52 but PlayerPower 4, the cow is refused with hint 513 and its Zt stays
        // 0.
        Assert.Equal(Tools.StrHin(513), Hint);
        Assert.Equal(0, cow.GetComponent<DWnu>().Zt);

        Arc.PlayerPower = 200;
        Near(p, hen);
        p.Run("send GameManager InitRaisePanel", "click Canvas/RaisePanel/Bg/RaiesBtn");
        Assert.Equal(2, hen.GetComponent<DWji>().Zt);
        Assert.False(hen.GetComponent<CapsuleCollider>().enabled);
        // Feeding the hen spends 5 of PlayerPower and one of prop 52, and turns off its collider.
        Assert.Equal(195, Arc.PlayerPower);
        Assert.Equal(1, Has(52));
        Architecture pen = Play.Save0.PlayerArchitecture[0];
        Assert.Equal(1, pen.isManufacture);
        p.Run("wait 3");
        Assert.Equal(3, hen.GetComponent<DWji>().Zt);
        Assert.Null(Play.Find("BuildD/Build/FZ/JD"));
        // Instead of waiting, UpTime is lowered by 30, after which 0.1 seconds is enough for Zt 4
        // and the FZ/JD object.
        pen.UpTime -= 30;
        p.Run("wait 0.1");
        Assert.Equal(4, hen.GetComponent<DWji>().Zt);
        Assert.NotNull(Play.Find("BuildD/Build/FZ/JD"));
    }

    [Fact]
    public void TapsGatherOpenTheTraderAndMeetThePet()
    {
        using var p = Enter();
        var patch = Play.Find(Spot(110));
        p.Run("click " + Spot(110), "click " + Spot(110), "click " + Spot(110));
        // Three taps give three of prop 50; the gain panel shows the last one.
        Assert.Equal(3, Has(50));
        Assert.Equal("Mushroom + 1", Play.Text("Canvas/GainPanel(Clone)/Bg/Text"));
        Assert.False(patch.GetComponent<BoxCollider>().enabled);
        p.Run("wait 3.1");
        // The patch's collider is off after the taps and back on after 3.1 seconds.
        Assert.True(patch.GetComponent<BoxCollider>().enabled);
        p.Run("click " + Spot(111));
        Assert.True(Play.Find("Canvas/PedlarPanel"));

        p.Run("click Canvas/PedlarPanel/Bg/ON", "wait 130");
        Assert.Equal(new Vector3(60, 2, 50), Play.Find("TipPet/Pet").transform.position);
        p.Run("click TipPet/Pet");
        // After 130 seconds the pet stands at (60, 2, 50), and tapping it opens DiePanel.
        Assert.True(Play.Find("Canvas/DiePanel"));
    }

    [Fact]
    public void TheLampsLightAtNightAndGoOutAtDawn()
    {
        using var p = Enter();
        var lamp = Play.Find("Lamp").GetComponent<Light>();
        p.Run("wait 60");
        Assert.Equal(0, lamp.intensity);
        p.Run("wait 420");
        // Intensity is 0 at 60 seconds and 4 at 480.
        Assert.Equal(4, lamp.intensity);
        p.Run("wait 200");
        Assert.True(lamp.intensity < 0.1f);
        // At 680 seconds the lamp is nearly out and the sun's sky value lies between 336 and 350.
        Assert.InRange(Play.Find("Sun").GetComponent<sunMove>().sky, 336, 350);
    }
}
