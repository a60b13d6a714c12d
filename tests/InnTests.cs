using System.Linq;
using UnityEngine;
using Xunit;

public class InnTests
{
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }

    [Fact]
    public void EnteringTheGameShowsTheSaveAndItsBuildings()
    {
        using var p = Enter();
        Assert.Equal("60", Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        Assert.Equal("10", Play.Text("Canvas/MainPanel/Bg/Bu/Bo"));
        Assert.Equal(3, Play.Find("Broot").transform.childCount);
        Assert.Contains("\"Bo\":60", p.Accounts);
    }

    [Fact]
    public void BuildingNextPaysItsCostAndPutsUpItsModel()
    {
        using var p = Enter();
        p.Run("click Canvas/MainPanel/Bg/Bu", "wait 1.5");
        Assert.Equal("50", Play.Text("Canvas/MainPanel/Bg/Gbg/Bg/Bo"));
        Assert.Equal(2, Play.Save0.AcctonArchive[0].NBuId);
        Assert.Equal(2, Play.Save0.completed[0].Npcid);
        Assert.Contains("\"NBuId\":2", p.Accounts);
    }
}
