/*
 * Drives the game through its UI to check the workshop, intensify, repair, tool collection, study,
 * talent, crafting and draw panels. Each test gets a fresh Play from Enter, changes the first save
 * through Play.Save0 where it needs a starting state, and runs typed click and wait lines. It then
 * checks panel text, save fields and the saved accounts JSON. The small helpers turn a TipBuild
 * type into a clickable path, read sprite names and click list entries by index. Coin and gold
 * figures below rest on a new save holding 60 Bo, 100 Gold and 200 PlayerPower, as the refused
 * cases confirm.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// Prop(i) indexes AcctonProp by list position, so these values are positions; they are also
    /// the quantities summed by Prizes as 104 to 107.
    /// </summary>
    const int Ore = 104, Wood = 105, Plank = 106;
    const string EquipList = "Canvas/EquipPanel/Bg/AView/Viewport/Content";

    /// <summary>
    /// Clicks the start button and waits two seconds, by which time the Main scene has loaded, as
    /// StartTests checks for the same lines.
    /// </summary>
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    static Archive Arc { get { return Play.Save0.AcctonArchive[0]; } }
    static AcctonProp Prop(int i) { return Play.Save0.AcctonProp[i]; }
    static string Tip { get { return Play.Text("Canvas/Ts/Text"); } }
    /// <summary>The path of the map building whose tap opens the panel of this TipBuild type.</summary>
    static string Workshop(int type)
    {
        // First throws if no TipBuild of this type is in the scene, so a missing building fails
        // the test at once rather than giving a bad path.
        Transform t = Object.FindObjectsOfType<TipBuild>().First(b => b.Type == type).transform;
        // A root object gives its own name; otherwise the path is parent/name, which is enough for
        // the typed click to find it.
        return t.parent == null ? t.name : t.parent.name + "/" + t.name;
    }
    static string Sprite(string path) { return Play.Find(path).GetComponent<Image>().sprite.name; }
    /// <summary>A click on the i-th entry of a list (typed clicks reach only the first of equal names).</summary>
    static void Tap(Play p, string list, int i)
    {
        // Invoking onClick directly skips the path lookup, which would stop at the first of
        // several clones with one name.
        Play.Find(list).transform.GetChild(i).GetComponent<Button>().onClick.Invoke();
        // A short wait lets the panel react to the click before the caller asserts.
        p.Run("wait 0.02");
    }

    [Fact]
    public void WorkshopUpgradeChargesCoinsAndMaterialAndRaisesTheToolLevel()
    {
        using var p = Enter();
        // Five ore covers one upgrade costing two: 5 - 2 = 3 is checked below.
        Prop(Ore).Quantity = 5;
        p.Run("click " + Workshop(6), "click " + EquipList + "/EquipItem(Clone)", "click Canvas/EquipPanel/Bg/Strong/IntBtn");
        // Bo falls from 60 to 50, so the level 1 to 2 upgrade costs 10 coins.
        Assert.Equal("50", Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        Assert.Equal(3, Prop(Ore).Quantity);
        Assert.Equal(2, Play.Save0.AcctonTool[0].Lv);
        // After the upgrade NTip shows 60, the figure for the next step.
        Assert.Equal("60", Play.Text("Canvas/EquipPanel/Bg/NTip"));
        Assert.True(Play.Find(EquipList + "/EquipItem(Clone)/StarA").activeSelf);
        // Accounts holds the written save file, so the coin charge reached disk as well as the
        // live save.
        Assert.Contains("\"Bo\":50", p.Accounts);
    }

    [Fact]
    public void WorkshopUpgradeIsRefusedWithoutMaterialOrCoins()
    {
        using var p = Enter();
        // With no ore the upgrade is refused first for material, and Bo stays 60.
        p.Run("click " + Workshop(6), "click " + EquipList + "/EquipItem(Clone)", "click Canvas/EquipPanel/Bg/Strong/IntBtn");
        Assert.Equal("Not enough materials", Tip);
        Assert.Equal(60, Arc.Bo);
        Prop(Ore).Quantity = 5;
        // The first click upgrades (Bo 60 to 50, ore 5 to 3). The second is then refused for coins
        // while ore remains, leaving the level at 2.
        p.Run("click Canvas/EquipPanel/Bg/Strong/IntBtn", "click Canvas/EquipPanel/Bg/Strong/IntBtn");
        Assert.Equal("Not enough coins", Tip);
        Assert.Equal(2, Play.Save0.AcctonTool[0].Lv);
        Assert.Equal(50, Arc.Bo);
    }

    [Fact]
    public void AWatchedAdUpgradesTheToolForFree()
    {
        using var p = Enter();
        p.Run("click " + Workshop(6), "click " + EquipList + "/EquipItem(Clone)", "click Canvas/EquipPanel/Bg/Strong/AdBtn");
        // The ad button alone changes nothing; the level moves only once the ad is marked
        // finished.
        Assert.Equal(1, Play.Save0.AcctonTool[0].Lv);
        // Example.Finish stands for the end of a watched ad, and it triggers the reward.
        Example.Finish(UiManager._Instance.Canvas.GetComponent<Example>());
        Assert.Equal(2, Play.Save0.AcctonTool[0].Lv);
        // The free upgrade leaves Bo at 60.
        Assert.Equal(60, Arc.Bo);
        // Leaving and tapping the workshop again reopens the panel, so the ad flow left it in a
        // usable state.
        p.Run("click Canvas/EquipPanel/Bg/BackBtn", "click " + Workshop(6));
        Assert.True(Play.Find("Canvas/EquipPanel").activeSelf);
    }

    [Fact]
    public void IntensifyChargesGoldEnergyAndMaterialAndMovesTheWeaponLevel()
    {
        using var p = Enter();
        // Two ore leaves one after the single-ore cost shown below.
        Prop(Ore).Quantity = 2;
        // The intensify panel has no map building here, so it is opened by sending the init
        // message to GameManager.
        p.Run("send GameManager InitIntensifyPanel", "click Canvas/IntensifyPanel/Bg/SelectBtn");
        Assert.Equal("Iron Sword", Play.Text("Canvas/IntensifyPanel/Bg/OptionalEquip/Scroll View/Viewport/Content/IntensifyItem(Clone)/Text"));
        // The path holds a space (Scroll View), so the typed click wraps it in quotes.
        p.Run("click \"Canvas/IntensifyPanel/Bg/OptionalEquip/Scroll View/Viewport/Content/IntensifyItem(Clone)\"");
        Assert.Equal("Attack:10", Play.Text("Canvas/IntensifyPanel/Bg/Strong/Present/NumberVealue"));
        Assert.Equal("Ore x 1", Play.Text("Canvas/IntensifyPanel/Bg/Strong/Scroll View/Viewport/Content/Grid(Clone)/ShowItem(Clone)/Text"));
        p.Run("click Canvas/IntensifyPanel/Bg/Strong/IntensifyBtn");
        Assert.Equal("Enhancement succeeded!", Tip);
        Assert.Equal(2, Play.Save0.AcctonWeapon[0].Lv);
        // Gold 100 to 90, power 200 to 195 and ore 2 to 1 make up the full charge of one
        // enhancement.
        Assert.Equal(90, Arc.Gold);
        Assert.Equal(195, Arc.PlayerPower);
        Assert.Equal(1, Prop(Ore).Quantity);
        // AddDataText shows the next level's attack, 20, while Present showed 10 before the
        // upgrade.
        Assert.Equal("Attack:20", Play.Text("Canvas/IntensifyPanel/Bg/lvMax/AddDataText"));
        Assert.Contains("\"Gold\":90", p.Accounts);
    }

    [Fact]
    public void IntensifyWithoutTheMaterialShowsTheHintAndChargesNothing()
    {
        using var p = Enter();
        p.Run("send GameManager InitIntensifyPanel", "click Canvas/IntensifyPanel/Bg/SelectBtn",
            "click \"Canvas/IntensifyPanel/Bg/OptionalEquip/Scroll View/Viewport/Content/IntensifyItem(Clone)\"",
            "click Canvas/IntensifyPanel/Bg/Strong/IntensifyBtn");
        // With no ore the hint appears, the weapon stays at level 1 and the 100 gold is untouched.
        Assert.Equal("Not enough items", Tip);
        Assert.Equal(1, Play.Save0.AcctonWeapon[0].Lv);
        Assert.Equal(100, Arc.Gold);
    }

    /// <summary>Nothing in src fills the repair list, so the test puts in one worn item.</summary>
    static void WornItem(Play p, int dp)
    {
        // Opens the repair panel and its selection list, which the item is then cloned into.
        p.Run("send GameManager InitRepairPanel", "click Canvas/RepairPanel/Bg/SelectBtn");
        RepairPanelView view = UiManager._Instance.RepairPanelManager.RepairPanelview;
        // Instantiating under view.Content makes the clone appear as RepairItem(Clone), the path
        // clicked below.
        RepairItem item = Object.Instantiate(view.RepairItem, view.Content.transform).GetComponent<RepairItem>();
        // MaxDp is fixed at 10, so dp sets how worn the item is: 3 shows 3/10, and 10 means fully
        // repaired.
        item.Dp = dp; item.MaxDp = 10; item.IconId = 1;
        // The wait lets the new item take part in the UI before it is clicked.
        p.Run("wait 0.02", "click \"Canvas/RepairPanel/Bg/DesObj/Scroll View/Viewport/Content/RepairItem(Clone)\"");
    }

    [Fact]
    public void RepairShowsTheChosenItemsDurabilityAndTheRepairChangesNothingAsTheCodeHasIt()
    {
        using var p = Enter();
        WornItem(p, 3);
        // Choosing an item closes the selection list (DesObj) and shows its durability.
        Assert.Null(Play.Find("Canvas/RepairPanel/Bg/DesObj"));
        Assert.Equal("3/10", Play.Text("Canvas/RepairPanel/Bg/NowDp"));
        Assert.Equal("", Play.Text("Canvas/RepairPanel/Bg/Tips"));
        // The repair click leaves durability at 3/10 and gold at 100.
        p.Run("click Canvas/RepairPanel/Bg/RepairBtn");
        Assert.Equal("3/10", Play.Text("Canvas/RepairPanel/Bg/NowDp"));
        Assert.Equal(100, Arc.Gold);
    }

    [Fact]
    public void RepairTellsWhatIsMissing()
    {
        using var p = Enter();
        // Repairing with nothing selected puts the first hint in Tips.
        p.Run("send GameManager InitRepairPanel", "click Canvas/RepairPanel/Bg/RepairBtn");
        Assert.Equal("请先选择工具或武器", Play.Text("Canvas/RepairPanel/Bg/Tips"));
        // A fully durable item (10/10) gives the second hint when it is chosen.
        WornItem(p, 10);
        Assert.Equal("无需修理", Play.Text("Canvas/RepairPanel/Bg/Tips"));
        // Gold cut to 10 makes the repair click give the third hint.
        Arc.Gold = 10;
        p.Run("click Canvas/RepairPanel/Bg/RepairBtn");
        Assert.Equal("需要足够的体力与宝石", Play.Text("Canvas/RepairPanel/Bg/Tips"));
    }

    [Fact]
    public void TheToolCollectionShowsStarsAndPowerAndATapEquipsTheTool()
    {
        using var p = Enter();
        // Level 5 on the first tool sets its star sprites and the power figure ZL read below.
        Play.Save0.AcctonTool[0].Lv = 5;
        p.Run("click Canvas/MainPanel/Bg/Equ");
        const string first = "Canvas/SciencePanel/Bg/ShowA/Viewport/Content/SciItem(Clone)";
        Assert.Equal("140", Play.Text("Canvas/SciencePanel/Bg/ZL"));
        Assert.Equal("Work Clothes", Play.Text(first + "/Text"));
        // The star sprites are named by digit; level 5 shows 5, 4, 4 on stars A, B and C, the same
        // pattern talents use at level 5.
        Assert.Equal(new[] { "5", "4", "4" }, new[] { "A", "B", "C" }.Select(s => Sprite(first + "/Star" + s)));
        p.Run("click " + first);
        // Tapping the first tool equips it as clothing id 0, closes the collection and puts the
        // body on the MrNpc model.
        Assert.Equal(0, Arc.Clothing);
        Assert.Equal("Equipped!", Tip);
        Assert.Null(Play.Find("Canvas/SciencePanel"));
        Assert.NotNull(Play.Find("MrNpc/Body"));
    }

    [Fact]
    public void APetToolGoesToThePetSlot()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Equ");
        // The fourth entry (index 3) is a pet tool, so tapping it sets Pet rather than Clothing.
        Tap(p, "Canvas/SciencePanel/Bg/ShowA/Viewport/Content", 3);
        Assert.Equal(3, Arc.Pet);
    }

    [Fact]
    public void StudyRaisesTheTalentForItsPriceAndRefusesWithoutCoins()
    {
        using var p = Enter();
        p.Run("click " + Workshop(13));
        Assert.Equal("Craftsmanship", Play.Text("Canvas/StudyPanel/Bg/Name"));
        p.Run("click Canvas/StudyPanel/Bg/Strong/StudyBtn");
        // One study costs 20: Bo falls from 60 to 40 and the talent goes from level 1 to 2.
        Assert.Equal(2, Play.Save0.Talentdata[0].Lv);
        Assert.Equal("40", Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        Assert.Equal("2", Play.Text("Canvas/StudyPanel/Bg/Strong/Present/NumberVealue"));
        // The button then shows the next price, 50, which the 40 Bo left cannot pay, so the next
        // click is refused.
        Assert.Equal("50", Play.Text("Canvas/StudyPanel/Bg/Strong/StudyBtn/Text"));
        p.Run("click Canvas/StudyPanel/Bg/Strong/StudyBtn");
        Assert.Equal("Not enough coins", Tip);
        Assert.Equal(2, Play.Save0.Talentdata[0].Lv);
        p.Run("click Canvas/StudyPanel/Bg/Strong/AdBtn");
        // The ad path still raises the level to 3 with no coins.
        Example.Finish(UiManager._Instance.Canvas.GetComponent<Example>());
        Assert.Equal(3, Play.Save0.Talentdata[0].Lv);
    }

    [Fact]
    public void AtTheTopLevelStudyShowsTheMaximumInstead()
    {
        using var p = Enter();
        // Level 19 is the highest shown, so the study controls are hidden and lvMax shows 95%.
        Play.Save0.Talentdata[0].Lv = 19;
        p.Run("click " + Workshop(13));
        Assert.Null(Play.Find("Canvas/StudyPanel/Bg/Strong"));
        Assert.Equal("95%", Play.Text("Canvas/StudyPanel/Bg/lvMax/Ta"));
        // Study is called directly because its button is hidden; the level stays at 19.
        UiManager._Instance.StudyPanelManager.StudyPanelctrl.Study();
        Assert.Equal(19, Play.Save0.Talentdata[0].Lv);
    }

    [Fact]
    public void TalentsShowTheirStarsAndATapOpensTheDetail()
    {
        using var p = Enter();
        Play.Save0.Talentdata[0].Lv = 5;
        p.Run("click Canvas/MainPanel/Bg/Tai");
        const string first = "Canvas/TalentPanel/Bg/ShowA/Viewport/Content/TalentItem(Clone)";
        Assert.Equal("Craftsmanship", Play.Text(first + "/Text"));
        // Level 5 gives the same star sprites as a level 5 tool in the collection.
        Assert.Equal(new[] { "5", "4", "4" }, new[] { "A", "B", "C" }.Select(s => Sprite(first + "/Star" + s)));
        p.Run("click " + first);
        // Tapping a talent opens JiePanel, whose three lines give the bonus figures.
        Assert.Equal("Bonus chance: 25%", Play.Text("Canvas/JiePanel/Bg/ATips"));
        Assert.Equal("Bonus amount: 1 ~ 6", Play.Text("Canvas/JiePanel/Bg/BTips"));
        Assert.Equal("Bonus chance: 30%", Play.Text("Canvas/JiePanel/Bg/CTips"));
    }

    [Fact]
    public void CraftingUsesUpTheInputsAndAddsTheOutput()
    {
        using var p = Enter();
        // Prop(1) gets three units, which placing building 702 then uses up.
        Prop(1).Quantity = 3;
        // BuildTests.Place gives the typed lines that place building 702.
        p.Run(BuildTests.Place(702));
        p.Run("wait 0.5");
        // The first three rows hold ids 0, 1 and 2, so position and id agree for these rows.
        Assert.Equal(new[] { 0, 1, 2 }, Play.Save0.AcctonProp.Take(3).Select(r => r.Id));
        Assert.Equal(0, Prop(1).Quantity);
        Prop(Wood).Quantity = 2;
        Prop(Ore).Quantity = 1;
        // Two wood and one ore are the inputs of one plank.
        p.Run("click " + Workshop(5));
        const string item = "Canvas/MakePanel/Bg/Make/Viewport/Content/MakeItem(Clone)";
        Assert.Equal("Plank", Play.Text(item + "/Text"));
        p.Run("click " + item);
        // Choosing Plank opens FarmPanel, listing Wood as its first input.
        Assert.Equal("Wood", Play.Text("Canvas/FarmPanel/Bg/CaiA/Name"));
        p.Run("click Canvas/FarmPanel/Bg/MakeBtn");
        // One make uses both wood and the ore, adds one plank and takes 5 power (200 to 195).
        Assert.Equal(new[] { 0, 0, 1 }, new[] { Wood, Ore, Plank }.Select(i => Prop(i).Quantity));
        Assert.Equal(195, Arc.PlayerPower);
        Assert.Equal("Plank + 1", Play.Text("Canvas/GainPanel(Clone)/Bg/Text"));
        // A second make is refused with no inputs left, and the plank count stays 1.
        p.Run("click Canvas/FarmPanel/Bg/MakeBtn");
        Assert.Equal("Not enough materials", Tip);
        Assert.Equal(1, Prop(Plank).Quantity);
        p.Run("click Canvas/FarmPanel/Bg/BackBtn");
        // Going back, the recipe list shows the plank count of 1.
        Assert.Equal("1", Play.Text(item + "/Num"));
    }

    [Fact]
    public void TheTabsListTheirRecipesAndBackFreesTheWorkshop()
    {
        using var p = Enter();
        // The JG tab lists Crate, while the DZ tab has no recipes, so its list is empty.
        p.Run("click " + Workshop(5), "click Canvas/MakePanel/Bg/JG");
        Assert.Equal("Crate", Play.Text("Canvas/MakePanel/Bg/Make/Viewport/Content/MakeItem(Clone)/Text"));
        p.Run("click Canvas/MakePanel/Bg/DZ");
        Assert.Equal(0, Play.Find("Canvas/MakePanel/Bg/Make/Viewport/Content").transform.childCount);
        // After Back, the equip workshop opens, so the make panel no longer holds the screen.
        p.Run("click Canvas/MakePanel/Bg/BackBtn", "click " + Workshop(6));
        Assert.NotNull(Play.Find("Canvas/EquipPanel"));
    }

    /// <summary>
    /// Range(Ore, 4) covers positions 104 to 107, so this sums every item a draw can give.
    /// </summary>
    static int Prizes() { return Enumerable.Range(Ore, 4).Sum(i => Prop(i).Quantity); }

    [Fact]
    public void ADrawChargesItsPriceAndAddsAnItem()
    {
        using var p = Enter();
        p.Run("click " + Workshop(12));
        // The draw button shows its price of 5, and the grand prize on show starts as Fishing Rod.
        Assert.Equal("5", Play.Text("Canvas/NiuPanel/Bg/NiuDan/Text"));
        Assert.Equal("Fishing Rod", Play.Text("Canvas/NiuPanel/Bg/Image/Text"));
        p.Run("click Canvas/NiuPanel/Bg/NiuDan");
        // One draw: Bo 60 to 55, power 200 to 199, one item added and the draw counter DjMaxNum
        // raised from 0 to 1.
        Assert.Equal("55", Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        Assert.Equal(199, Arc.PlayerPower);
        Assert.Equal(1, Prizes());
        Assert.Equal(1, Arc.DjMaxNum);
    }

    [Fact]
    public void TheGrandPrizeComesAfterEnoughDraws()
    {
        using var p = Enter();
        // A counter of 200 makes the next draw give the grand prize instead of an item.
        Arc.DjMaxNum = 200;
        p.Run("click " + Workshop(12), "click Canvas/NiuPanel/Bg/NiuDan");
        Assert.Equal(1, Play.Save0.AcctonTool[1].Lv);
        Assert.Equal(60, Arc.Attack);
        // The grand prize raises the second tool to level 1 and Attack to 60, resets the counter
        // to 0 and shows Lantern as the next grand prize.
        Assert.Equal(0, Arc.DjMaxNum);
        Assert.Equal(0, Prizes());
        Assert.Equal("Lantern", Play.Text("Canvas/NiuPanel/Bg/Image/Text"));
    }

    [Fact]
    public void AWatchedAdDrawsTenTimesAndTooFewCoinsDrawNothing()
    {
        using var p = Enter();
        p.Run("click " + Workshop(12), "click Canvas/NiuPanel/Bg/ADan");
        // Ten draws follow the finished ad; the three-second wait lets all of them land before the
        // count of 10 is read.
        Example.Finish(UiManager._Instance.Canvas.GetComponent<Example>());
        p.Run("wait 3");
        Assert.Equal(10, Prizes());
        // The ad draws are free, so Bo stays 60.
        Assert.Equal(60, Arc.Bo);
        // With 4 Bo, below the price of 5, the draw is refused and the prize count stays 10.
        Arc.Bo = 4;
        p.Run("click Canvas/NiuPanel/Bg/NiuDan");
        Assert.Equal("Not enough coins", Tip);
        Assert.Equal(10, Prizes());
    }
}
