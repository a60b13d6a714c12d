/*
 * Checks the pack, item details, the WhiteTo grant panel and the storage box by driving a booted
 * game with command lines through Play. The asserts then read UI text by hierarchy path and the
 * saved data in Play.Save0. Each test starts with Enter, which clicks through the update panel and
 * waits two seconds, and its Play is disposed when the test ends. Grant types an id and a count
 * into the grant panel, OpenBox places and opens a box, and Tap builds a click on a grid cell.
 * Items and Stacks flatten the screen and the saved stacks into strings that the asserts compare.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
    const string Pack = "Canvas/PackPanel/Bg/Pack/";
    /// <summary>
    /// Content of the pack's scroll list. With the box open its children are grid cells; otherwise
    /// they are the listed items themselves, which is why Items handles both shapes.
    /// </summary>
    const string Listed = Pack + "Scroll View/Viewport/Content";
    const string White = "Canvas/WhiteToPanel/Bg/";
    const string Box = "Canvas/BoxPanel/Bg/";

    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }
    /// <summary>"count name" of each item under the path; a box cell shows its item or "".</summary>
    static string[] Items(string path)
    {
        // A child that carries PackPanelItem is read as it is. Any other child is taken as a cell
        // and read through its first child, and an empty cell becomes null and then "". A cell
        // holding 51 of Flour gives "51 Flour".
        return Play.Find(path).transform.Cast<Transform>()
            .Select(t => t.GetComponent<PackPanelItem>() != null ? t : t.childCount > 0 ? t.GetChild(0) : null)
            .Select(t => t == null ? "" : t.Find("Quantity").GetComponent<Text>().text + " " + t.Find("Name").GetComponent<Text>().text)
            .ToArray();
    }
    /// <summary>
    /// The panel stays open after EnterBtn, so callers click its BakcBtn to close it before they
    /// use other panels.
    /// </summary>
    static void Grant(Play p, string id, string number)
    {
        p.Run("send GameManager InitWhiteToPanel", "type " + White + "InputFieldId " + id,
            "type " + White + "InputFieldNumber " + number, "click " + White + "EnterBtn");
    }
    /// <summary>
    /// Sums over every stack with that id, because a grant past the stack size of 99 is split over
    /// more than one entry.
    /// </summary>
    static int Held(int id) { return Play.Save0.AcctonProp.Where(a => a.Id == id).Sum(a => a.Quantity); }
    /// <summary>
    /// A storage box (item 705) placed in build mode where the player stands, so that the player
    /// stands by it, and opened as the Opt 4 button would, the pack beside it.
    /// </summary>
    static Architecture OpenBox(Play p)
    {
        // Runs the lines BuildTests.Place gives for item 705. Single throws unless exactly one
        // architecture is saved, and it hands the caller the box whose prop list the asserts
        // inspect.
        p.Run(BuildTests.Place(705));
        p.Run("wait 0.5", "send GameManager InitBoxPanel");
        return Play.Save0.PlayerArchitecture.Single();
    }
    /// <summary>A tap on the item in the nth cell (from 1) of the box or of the pack.</summary>
    static string Tap(string content, int n) { return "click \"" + content + "/Grid(Clone)[" + n + "]/PackPanelItem(Clone)\""; }
    const string BoxCells = Box + "Scroll View/Viewport/Content";
    /// <summary>
    /// Entries with Num 0 or less are dropped, and the rest are ordered by Num and shown as
    /// "Num:QuantityxId". A stack of 21 Honey (id 101) in cell 1 becomes "1:21x101".
    /// </summary>
    static string[] Stacks(System.Collections.Generic.IEnumerable<AcctonProp> props)
    {
        return props.Where(a => a.Num > 0).OrderBy(a => a.Num).Select(a => a.Num + ":" + a.Quantity + "x" + a.Id).ToArray();
    }

    [Fact]
    public void ThePackListsHeldItemsByPageAndAWatchedAdRaisesItsCap()
    {
        using var p = Enter();
        // Setting quantities directly on save entries 2 and 3 puts the items in the pack without
        // going through the grant panel.
        Play.Save0.AcctonProp[2].Quantity = 5;
        Play.Save0.AcctonProp[3].Quantity = 7;
        p.Run("click Canvas/MainPanel/Bg/Pac");
        Assert.Equal(new[] { "5 Fresh Bread", "7 Hearty Stew" }, Items(Listed));
        Assert.Null(Play.Find(Pack + "Tips"));
        // Pb moves to a page with nothing held, so the list empties and the Tips text appears.
        p.Run("click " + Pack + "Pb");
        Assert.Empty(Items(Listed));
        Assert.Equal("Nothing on this page.", Play.Text(Pack + "Tips"));

        // The first PMax opens PetPack and Back closes it without a change; the second PMax starts
        // an ad through Adkf.
        p.Run("click " + Pack + "PMax", "click Canvas/PackPanel/Bg/PetPack/Bg/Back");
        Assert.Null(Play.Find("Canvas/PackPanel/Bg/PetPack"));
        p.Run("click " + Pack + "PMax", "click Canvas/PackPanel/Bg/PetPack/Bg/Adkf");
        Assert.Equal("500", Play.Text(Pack + "MaxN"));
        // MaxN still reads 500 until Finish completes the ad. Finishing then adds 50 to GridNumber
        // (500 to 550), closes PetPack and shows language entry 39 in TsTe.
        Example.Finish(UiManager._Instance.Canvas.GetComponent<Example>());
        Assert.Equal("550", Play.Text(Pack + "MaxN"));
        Assert.Equal(550, Play.Save0.AcctonArchive[0].GridNumber);
        Assert.Null(Play.Find("Canvas/PackPanel/Bg/PetPack"));
        Assert.Equal(DataManager._Instance.language[39].StrShow, UiManager._Instance.TsTe.text);
        p.Run("click Canvas/PackPanel/Bg/BackBtn");
        Assert.Null(Play.Find("Canvas/PackPanel"));
    }

    [Fact]
    public void ClickingAListedItemShowsItsDetailsAndBackClosesThem()
    {
        using var p = Enter();
        Play.Save0.AcctonProp[101].Quantity = 3;
        // Pf is the page on which Honey, save entry 101, is listed alone.
        p.Run("click Canvas/MainPanel/Bg/Pac", "click " + Pack + "Pf");
        Assert.Equal(new[] { "3 Honey" }, Items(Listed));
        p.Run("click \"" + Listed + "/PackPanelItem(Clone)\"");
        Assert.Equal("Honey", Play.Text("Canvas/PropShowPanel/Bg/Name"));
        Assert.Equal("Ingredient", Play.Text("Canvas/PropShowPanel/Bg/Type"));
        Assert.Equal("Sweet honey for the kitchen's desserts.", Play.Text("Canvas/PropShowPanel/Bg/Des"));
        p.Run("send Canvas/PropShowPanel Back");
        Assert.Null(Play.Find("Canvas/PropShowPanel"));
        // A granted item has its own details too.
        Grant(p, "50", "2");
        // Mushroom (id 50) is listed on page Pc, so the grant panel is closed and that page is
        // chosen before the entry is tapped.
        p.Run("click " + White + "BakcBtn", "click " + Pack + "Pc", "click \"" + Listed + "/PackPanelItem(Clone)\"");
        Assert.Equal("Mushroom", Play.Text("Canvas/PropShowPanel/Bg/Name"));
        Assert.Equal("Ingredient", Play.Text("Canvas/PropShowPanel/Bg/Type"));
        Assert.Equal("Picked in the woods; good in soups.", Play.Text("Canvas/PropShowPanel/Bg/Des"));
    }

    [Fact]
    public void TheBoxTakesStacksFromThePackAndGivesThemBackAndKeepsThemAfterARestart()
    {
        using var p = Enter();
        // Past a full stack (99) a grant opens stacks in the pack's cells: 51 Flour, 21 Honey.
        Grant(p, "100", "150");
        Grant(p, "101", "120");
        p.Run("click " + White + "BakcBtn");
        // The box opens with four empty cells, and the pack view beside it lists cells, the first
        // two holding the overflow stacks.
        OpenBox(p);
        Assert.Equal("Storage Box", Play.Text(Box + "Image/Show"));
        Assert.Equal(new[] { "", "", "", "" }, Items(BoxCells));
        Assert.Equal(new[] { "51 Flour", "21 Honey", "" }, Items(Listed).Take(3));
        // Tapping a pack cell moves its whole stack into the first empty box cell. Tapping box
        // cell 2 then sends Honey back to the first empty pack cell, and no tap opens the details
        // panel.
        p.Run(Tap(Listed, 1), Tap(Listed, 2));
        Assert.Equal(new[] { "51 Flour", "21 Honey", "", "" }, Items(BoxCells));
        Assert.Equal(new[] { "", "" }, Items(Listed).Take(2));
        p.Run(Tap(BoxCells, 2));
        Assert.Equal(new[] { "51 Flour", "", "", "" }, Items(BoxCells));
        Assert.Equal(new[] { "21 Honey", "" }, Items(Listed).Take(2));
        Assert.Null(Play.Find("Canvas/PropShowPanel"));
        p.Run("click " + Box + "Box/BackBtn");
        Assert.Null(Play.Find("Canvas/BoxPanel"));
        Assert.Null(Play.Find("Canvas/PackPanel"));

        // Boot restarts the game over the same save folder, so what follows reads back what was
        // saved: Flour in the box's cell 1 and Honey in the pack's cell 1.
        p.Boot();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        Assert.Equal(new[] { "1:51x100" }, Stacks(Play.Save0.PlayerArchitecture.Single().prop));
        Assert.Equal(new[] { "1:21x101" }, Stacks(Play.Save0.AcctonProp));
    }

    [Fact]
    public void WhiteToGrantsTheTypedItemAndThePackShowsIt()
    {
        using var p = Enter();
        Grant(p, "100", "4");
        Assert.Equal(4, Held(100));
        p.Run("click " + White + "BakcBtn", "click Canvas/MainPanel/Bg/Pac", "click " + Pack + "Pf");
        Assert.Null(Play.Find("Canvas/WhiteToPanel"));
        Assert.Equal(new[] { "4 Flour" }, Items(Listed));
    }

    /// <summary>
    /// Each row leaves one field empty, gives a count of 0 or names id 9999. A fresh save holds
    /// nothing, so after a refusal the total quantity is still 0 and no stack has been added.
    /// </summary>
    [Theory]
    [InlineData("", "4")]
    [InlineData("100", "")]
    [InlineData("100", "0")]
    [InlineData("9999", "4")]
    public void WhiteToTurnsAwayAnEmptyFieldACountBelowOneAndAnUnknownId(string id, string number)
    {
        using var p = Enter();
        int stacks = Play.Save0.AcctonProp.Count;
        Grant(p, id, number);
        Assert.Equal(0, Play.Save0.AcctonProp.Sum(a => a.Quantity));
        Assert.Equal(stacks, Play.Save0.AcctonProp.Count);
    }

    [Fact]
    public void AGrantOverTheStackCapFillsTheStackAndOpensAnother()
    {
        using var p = Enter();
        Grant(p, "100", "150");
        // 150 fills one stack to 99 and opens a second stack of 51.
        Assert.Equal(new[] { 99, 51 }, Play.Save0.AcctonProp.Where(a => a.Id == 100).Select(a => a.Quantity));
        p.Run("click " + White + "BakcBtn", "click Canvas/MainPanel/Bg/Pac", "click " + Pack + "Pf");
        // Only the 99 stack is listed on page Pf; the 51 stack sits in a pack cell, where the box
        // view shows it.
        Assert.Equal(new[] { "99 Flour" }, Items(Listed));
    }

    [Fact]
    public void AdsRaiseTheCapNoFurtherThan50000()
    {
        using var p = Enter();
        // 49980 + 50 would be 50030, so the first ad stops at 50000. The second ad changes nothing
        // and, unlike a raise, leaves PetPack open.
        Play.Save0.AcctonArchive[0].GridNumber = 49980;
        var ad = UiManager._Instance.Canvas.GetComponent<Example>();
        p.Run("click Canvas/MainPanel/Bg/Pac", "click " + Pack + "PMax", "click Canvas/PackPanel/Bg/PetPack/Bg/Adkf");
        Example.Finish(ad);
        Assert.Equal("50000", Play.Text(Pack + "MaxN"));
        p.Run("click " + Pack + "PMax", "click Canvas/PackPanel/Bg/PetPack/Bg/Adkf");
        Example.Finish(ad);
        Assert.Equal(50000, Play.Save0.AcctonArchive[0].GridNumber);
        Assert.NotNull(Play.Find("Canvas/PackPanel/Bg/PetPack"));
    }

    [Fact]
    public void AFullBoxOrAFullPackRefusesAndNothingMoves()
    {
        using var p = Enter();
        // 99 Flour held, then six stacks in the pack's cells: five of 99 and one of 6.
        Grant(p, "100", "600");
        p.Run("click " + White + "BakcBtn");
        Architecture box = OpenBox(p);
        // Four taps fill the box's four cells. The fifth tap finds no free cell, shows Full and
        // leaves cells 5 and 6 in the pack.
        for (int i = 1; i <= 4; i++) p.Run(Tap(Listed, i));
        Assert.Equal(4, box.prop.Count);
        p.Run(Tap(Listed, 5));
        Assert.Equal("Full", UiManager._Instance.TsTe.text);
        Assert.Equal(4, box.prop.Count);
        Assert.Equal(new[] { "5:99x100", "6:6x100" }, Stacks(Play.Save0.AcctonProp));
        Assert.Null(Play.Find("Canvas/PropShowPanel"));

        // The pack's every cell (GridNumber) filled: the box gives nothing back.
        Grant(p, "101", "60000");
        // InitBoxPanel reopens the box so the pack view lists the newly filled cells.
        p.Run("click " + White + "BakcBtn", "send GameManager InitBoxPanel");
        Assert.DoesNotContain("", Items(Listed));
        // Checked before the tap so that the Full which follows comes from the box refusing to
        // give back, not from the earlier refusal.
        Assert.NotEqual("Full", UiManager._Instance.TsTe.text);
        p.Run(Tap(BoxCells, 1));
        Assert.Equal("Full", UiManager._Instance.TsTe.text);
        Assert.Equal(4, box.prop.Count);
        // 500 stacks matches the default GridNumber of 500, so every pack cell is still taken.
        Assert.Equal(500, Stacks(Play.Save0.AcctonProp).Length);
    }
}
