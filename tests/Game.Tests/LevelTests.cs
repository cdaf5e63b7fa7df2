/*
 * Drives hint zones and level objects with Do command strings, then reads the results through Obj,
 * Shown, Text and Logged. TeachTests follows the hints Teach1 to Teach4 and what they do to the
 * camera and controls. LevelObjectTests covers the jump guide, counters, thorn ball, floating tip
 * and share button. The waits encode the timing each scene script is expected to keep.
 */
using UnityEngine;
using Xunit;

public class TeachTests : GameTest
{
    [Fact]
    public void AHintShowsWhenThePlayerReachesItAndHidesForGoodWhenItLeaves()
    {
        Assert.Equal(0, Obj("Teach1").renderer.material.color.a);
        Do("enter Teach1");
        Assert.Equal(1, Obj("Teach1").renderer.material.color.a);
        Assert.True(Shown("ScreenRange"));
        Do("exit Teach1");
        Assert.Equal(0, Obj("Teach1").renderer.material.color.a);
        Assert.False(Shown("ScreenRange"));
        // A hint the player has left stays hidden on re-entry.
        Do("enter Teach1");
        Assert.Equal(0, Obj("Teach1").renderer.material.color.a);
        // Toggling the objects off and on checks that Teach1's collider stays off once the hint is
        // passed, while Teach3's stays on.
        Do("enter Teach2", "active Teach1 0", "active Teach1 1", "active Teach3 0", "active Teach3 1");
        Assert.False(Obj("Teach1").GetComponent<Collider>().enabled);
        Assert.True(Obj("Teach3").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Hint3ClosesTheControlWhileThePlayerIsInIt()
    {
        Do("enter Teach3");
        Assert.False(Shown("Control0"));
        Do("exit Teach3");
        Assert.True(Shown("Control0"));
    }

    [Fact]
    public void Hint4PansTheCameraAndTypesItsText()
    {
        // The player sits at x = 4, so the camera's return from about x = 19.32 to x = 4 can be
        // checked.
        Obj("Player").transform.position = new Vector3(4, 0, 0);
        Do("enter Teach4");
        Assert.Equal("(19.32, 0.16, -10.00)", Obj("MainCamera").transform.position.ToString());
        Assert.False(CameraCtrl.bo_move || Shown("Control0") || Shown("Control1"));
        Assert.Equal("", Text("Teach4"));
        // The text is empty at 0 s, two characters at 1.3 s and complete at 2.1 s with zoom 1.37.
        // The camera is back by 3.1 s, and movement, both controls and zoom 1 return by 5.1 s.
        Do("wait 1.3");
        Assert.Equal("提示", Text("Teach4"));
        Do("wait 0.8");
        Assert.Equal("提示4：向右前进", Text("Teach4"));
        Assert.Equal(1.37f, CameraCtrl.Instance.ZoomFactor, 3);
        Do("wait 1");
        Assert.Equal(4, Obj("MainCamera").transform.position.x);
        Do("wait 2");
        Assert.True(CameraCtrl.bo_move && Shown("Control0") && Shown("Control1"));
        Assert.Equal(1, CameraCtrl.Instance.ZoomFactor, 3);
        Do("stay Teach4", "wait 0.1");
        Assert.True(Obj("Teach4").GetComponent<Animation>().isPlaying);
        Assert.True(Obj("TeachClick").GetComponent<Animation>().isPlaying);
    }
}

public class LevelObjectTests : GameTest
{
    [Fact]
    public void TheJumpGuidePlaysUntilThePlayerReachesItsTrigger()
    {
        Do("wait 2.5");
        Assert.True(Obj("JumpLine").GetComponent<Animation>().isPlaying);
        Do("enter JumpTrigger");
        Assert.False(Shown("JumpTrigger"));
        Do("wait 1.1");
        Assert.False(Obj("JumpLine").GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void CountersShowTheirValueAndFollowItsChanges()
    {
        // Text_send is switched off before SendNum changes and reads 4 only after it is switched
        // on again, so it refreshes on activation.
        Do("set AdventureCtrl.LN 2", "set GameData.LightNum 12", "set GameData.TreasureNum 3", "active Text_send 0", "set GameData.SendNum 4");
        Assert.Equal("12", Text("Text_light"));
        Assert.Equal("10", Text("Text_Lslight"));
        Assert.Equal("* 3", Text("Text_GiftNum"));
        Assert.Equal("0", Text("Text_send"));
        Do("active Text_send 1");
        Assert.Equal("4", Text("Text_send"));
    }

    [Fact]
    public void TheThornBallAppearsFallsAndComesBackWhereItWasPlacedWithItsSoundOnlyWhileSeen()
    {
        // The ball is at (3, 2, 0) with scale 1 by 0.5 s, and Sound14 is logged by 0.6 s. Gravity
        // is on by 2.0 s, the ball is below y = -3 by 4.0 s and back at its start by 5.0 s.
        GameObject ball = Obj("ThornBall");
        Do("wait 0.5");
        Assert.Equal("(3.00, 2.00, 0.00)", ball.transform.position.ToString());
        Assert.Equal(1, ball.transform.localScale.x);
        Do("wait 0.1");
        Assert.True(Logged("plays Sound14"));
        Do("wait 1.4");
        Assert.True(ball.GetComponent<Rigidbody>().useGravity);
        Do("wait 2");
        Assert.True(ball.transform.position.y < -3);
        Do("wait 1");
        Assert.Equal("(3.00, 2.00, 0.00)", ball.transform.position.ToString());
        Do("wait 2", "active ThornBall 0");
        // With the player at x = 30, the reactivated ball still resets but logs no Sound14.
        Obj("Player").transform.position = new Vector3(30, 0, 0);
        Log.Clear();
        Do("active ThornBall 1", "wait 1");
        Assert.Equal("(3.00, 2.00, 0.00)", ball.transform.position.ToString());
        Assert.False(Logged("plays Sound14"));
    }

    [Fact]
    public void TheFloatingTipDriftsUpFadesAndRemovesItself()
    {
        Assert.Equal(0, Obj("Tip").renderer.material.color.a);
        Do("wait 1");
        Assert.Equal(0.5f, Obj("Tip").transform.position.y, 2);
        Do("wait 0.5");
        // By 1.5 s the tip is gone.
        Assert.Null(Obj("Tip"));
    }

    [Fact]
    public void TheShareButtonHidesWhileSharingIsOff()
    {
        Assert.False(Shown("Bt_ShareOpen"));
        Do("set GameManager.Bo_Share true", "active Bt_ShareOpen 1");
        Assert.True(Shown("Bt_ShareOpen"));
    }
}
