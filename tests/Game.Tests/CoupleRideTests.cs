/*
 * Checks the marriage cruise and wedding visuals end to end. Each test replays canned server
 * messages with GameServer.push, runs frames with tick, and inspects the scene by object paths,
 * most under Thing/10001. GameTest gives each test a fresh scene and fails it if exception text
 * reaches the console.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;
using Xunit;

public class CoupleRideTests : GameTest
{
    static bool shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    [Fact]
    public void CruiseOnFootPutsTheCoupleOnTheAvatar()
    {
        // An end with no cruise running comes first and must pass without logging an exception.
        GameServer.push("rMarryCruiseEnd");
        GameServer.push("rMarryCruiseOnFoot");
        tick();
        Assert.NotNull(GameObject.Find("Thing/10001/jiehun(Clone)").GetComponent<Action>());
        Assert.False(shown("Thing/10001/body") || shown("Thing/10001/weapon"));
        GameServer.push("rMarryCruiseEnd");
        Assert.False(shown("Thing/10001/jiehun(Clone)"));
    }

    [Fact]
    public void CruiseOnTheMountWalksTheCouple()
    {
        GameServer.push("rMarryCruise");
        tick(3);
        Assert.True(GameObject.Find("Thing/10001/huaxhe(Clone)/jiehun(Clone)").animation.IsPlaying("walk"));
        Assert.False(shown("Thing/10001/body"));
        GameServer.push("rMarryCruiseEnd");
    }

    [Fact]
    public void ASecondCruiseAddsNothingAndItsEndRestoresTheBody()
    {
        GameServer.push("rMarryCruise");
        tick(2);
        GameServer.push("rMarryCruise");
        tick(2);
        // Still three children after a second cruise, so the repeat added no second copy.
        Assert.Equal(3, GameObject.Find("Thing/10001").transform.childCount);
        GameServer.push("rMarryCruiseEnd");
        Assert.True(shown("Thing/10001/body") && shown("Thing/10001/weapon"));
        Assert.False(shown("Thing/10001/huaxhe(Clone)"));
        // A cruise after the end brings the nested couple back, so the end leaves nothing that
        // blocks the next one.
        GameServer.push("rMarryCruise");
        tick(2);
        Assert.True(shown("Thing/10001/huaxhe(Clone)/jiehun(Clone)"));
        GameServer.push("rMarryCruiseEnd");
    }

    [Fact]
    public void WeddingEffectTurnsTheCoupleToEachOtherAndItsEndShowsTheRoots()
    {
        // selfData is static and GameTest does not reset it, so it is cleared here to prove this
        // wedding sets it.
        MarryUtil.selfData = null;
        GameServer.push("rWedding");
        tick();
        Proto80101401 msg = MarryUtil.selfData;
        Assert.NotNull(msg);
        Assert.False(shown("Thing") || shown("map") || shown("mainUI"));
        GameServer.push("rWedding");
        tick(400);
        // A second rWedding, 400 frames on, keeps the message object from the first.
        Assert.Same(msg, MarryUtil.selfData);
        Assert.NotNull(GameObject.Find("jieHunAnimation(Clone)/yueLao/801050021(Clone)"));
        Transform husband = GameObject.Find("jieHunAnimation(Clone)/zhuJue/xianlv1(Clone)").transform;
        Transform wife = GameObject.Find("jieHunAnimation(Clone)/zhuJue/xianlv3(Clone)").transform;
        // One stands at -40 facing +90 degrees about y, the other at 80 facing -90. They are 120
        // apart on x and turned toward each other.
        Assert.Equal(new Vector3(-40, 0), husband.localPosition);
        Assert.Equal(new Vector3(0, 90), husband.localEulerAngles);
        Assert.Equal(new Vector3(80, 0), wife.localPosition);
        Assert.Equal(new Vector3(0, -90), wife.localEulerAngles);
        GameServer.push("rWeddingEnd");
        Assert.True(shown("Thing") && shown("map") && shown("mainUI"));
        Assert.Null(GameObject.Find("jieHunAnimation(Clone)"));
        Assert.Null(CoupleRide.instance);
        // A second end with nothing running must also pass.
        GameServer.push("rWeddingEnd");
    }
}
