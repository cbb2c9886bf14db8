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
        CoupleRide.getInstance(10001).cruise(1);
        tick();
        Assert.NotNull(GameObject.Find("Thing/10001/jiehun(Clone)").GetComponent<Action>());
        Assert.False(shown("Thing/10001/body") || shown("Thing/10001/weapon"));
        CoupleRide.getInstance(10001).stop();
    }

    [Fact]
    public void CruiseOnTheMountWalksTheCouple()
    {
        CoupleRide.getInstance(10001).cruise(2);
        tick(3);
        Assert.True(GameObject.Find("Thing/10001/huaxhe(Clone)/jiehun(Clone)").animation.IsPlaying("walk"));
        Assert.False(shown("Thing/10001/body"));
        CoupleRide.getInstance(10001).stop();
    }

    [Fact]
    public void RidesFollowThePlayerAndStopRestores()
    {
        CoupleRide ride = CoupleRide.getInstance(10001);
        Assert.Same(ride, CoupleRide.getInstance(10001));
        Assert.NotSame(ride, CoupleRide.getInstance(10002));
        CoupleRide.getInstance(10002).cruise(2);
        ride.cruise(2);
        tick(2);
        ride.cruise(2);
        tick(2);
        Assert.Equal(3, GameObject.Find("Thing/10001").transform.childCount);
        Assert.Equal(1, GameObject.Find("Thing").transform.childCount);
        ride.stop();
        Assert.True(shown("Thing/10001/body") && shown("Thing/10001/weapon"));
        Assert.False(shown("Thing/10001/huaxhe(Clone)"));
        Assert.NotSame(ride, CoupleRide.getInstance(10001));
    }

    [Fact]
    public void WeddingEffectStopsAtTheMissingCameraAndDisposeShowsTheRoots()
    {
        Proto80101401 msg = new Proto80101401();
        CoupleRide ride = new CoupleRide();
        ride.playEffect(msg);
        tick();
        Assert.Same(msg, MarryUtil.selfData);
        Assert.Contains("NullReferenceException:", output.ToString());
        Assert.False(shown("Thing") || shown("map") || shown("mainUI"));
        Assert.NotNull(GameObject.Find("jieHunAnimation(Clone)"));
        new CoupleRide().playEffect(null);
        tick(400);
        Assert.Same(msg, MarryUtil.selfData);
        Assert.Null(GameObject.Find("801050021(Clone)"));
        Assert.Null(GameObject.Find("xianlv3(Clone)"));
        ride.dispose();
        Assert.True(shown("Thing") && shown("map") && shown("mainUI"));
        Assert.Null(GameObject.Find("jieHunAnimation(Clone)"));
        Assert.Null(CoupleRide.instance);
        output.GetStringBuilder().Clear();
    }
}
