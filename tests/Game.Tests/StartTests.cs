/*
 * Checks the state start-up leaves behind (login request, player data, avatar and root objects)
 * along with the id helpers, the heartbeat and the menu request for a module with no window.
 */
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void ThingIdsJoinTypeAndId()
    {
        Assert.Equal("2_10001", AnUtil.getThingId(2, 10001));
        Assert.Equal("u3", AnUtil.getUserCId(3, 0));
    }

    [Fact]
    public void StartLogsInAndPlacesTheAvatar()
    {
        Assert.Contains("server <- sLogin", output.ToString());
        Assert.Equal("test1", PlayerData.getInstance().data.nickname);
        Assert.NotNull(GameObject.Find("Thing/10001"));
        Assert.Same(RolePlayer.getInstance(), ThingUtil.getThingById(10001));
        Assert.NotNull(GameObject.Find("map"));
        Assert.NotNull(GameObject.Find("mainUI"));
        Assert.NotNull(GameObject.Find("UIRoot"));
    }

    [Fact]
    public void HeartbeatSetsTheServerTime()
    {
        GameLoader.Instance.onHeart();
        Assert.Contains("server <- sHeart", output.ToString());
        Assert.True(GlobalVar.server_tick > 1700000000);
    }

    [Fact]
    public void UnknownModuleOpensNothing()
    {
        // vip has no window here: the request is logged but UIRoot gets no child.
        send("menuOpen", new ModuleParam("vip", 0));
        Assert.Contains("menuOpen vip", output.ToString());
        Assert.Equal(0, GameObject.Find("UIRoot").transform.childCount);
    }
}
