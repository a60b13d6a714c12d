using UnityEngine;
using Xunit;

public class WorldTests
{
    static Play Enter()
    {
        var p = new Play();
        p.Run("click Canvas/UpdatePanel/Bg/EnterBtn", "wait 2");
        return p;
    }

    [Fact]
    public void TheStickWalksThePlayerTheCameraFollowsAndLettingGoStopsIt()
    {
        using var p = Enter();
        Transform player = Play.Find("Player").transform;
        Assert.Equal(new Vector3(60, 2, 50), player.position);
        Vector3 camera = Camera.main.transform.position - player.position;
        p.Run("touch joystick 0 1 1");
        Vector3 walked = player.position;
        Assert.Equal(5f, Vector3.Distance(walked, new Vector3(60, 2, 50)), 1);
        Assert.Equal(camera, Camera.main.transform.position - walked);
        Assert.Equal(0f, player.Find("Body").GetComponent<Animator>().GetFloat("Speed"));
        p.Run("wait 1");
        Assert.Equal(walked, player.position);
        Assert.Empty(Engine.Errors.FindAll(e => !e.Message.Contains("MakePet")));
    }
}
