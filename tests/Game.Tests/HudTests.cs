/*
 * Checks the main UI's player head, target head, ping label and play-function icons against the
 * player data and pushed server messages. Paths are resolved by at(), which finds the root object
 * by name and then walks the rest with Transform.Find, so inactive children can still be reached.
 * text() and width() read a UILabel or UIWidget from that object. The target tests share
 * targetKey(), and each press moves the target to the next thing in sight.
 */
using System.Threading;
using AssemblyCSharp;
using AssemblyCSharp.server;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
    /// <summary>
    /// P and N end in a slash so that child names can be appended directly.
    /// </summary>
    const string P = "mainUI/playerPanel/", N = "mainUI/npcHeadPanel/", Ping = "mainUI/PingTips/label";

    static GameObject at(string path)
    {
        // A split limit of two keeps everything after the first slash intact; for example,
        // "mainUI/playerPanel/lvLabel" gives "mainUI" and "playerPanel/lvLabel".
        string[] s = path.Split('/', 2);
        return GameObject.Find(s[0]).transform.Find(s[1]).gameObject;
    }

    static string text(string path)
    {
        return at(path).GetComponent<UILabel>().text;
    }

    static int width(string path)
    {
        return at(path).GetComponent<UIWidget>().width;
    }

    [Fact]
    public void PlayerHeadShowsThePlayer()
    {
        Assert.Equal("images/icon/headIcon/u1_s.png", at(P + "playerHeadImage").GetComponent<Image>().Url);
        Assert.Equal("Lv45", text(P + "lvLabel"));
        Assert.Equal("[test1]", text(P + "nameLabel"));
        Assert.Equal("8000/10000", text(P + "bloodLabel"));
        Assert.Equal("3000/4000", text(P + "energyLabel"));
        Assert.Equal(100, width(P + "New Game Object/playerBlood"));
        Assert.Equal(101, width(P + "New Game Object/playerEnergy"));
        Assert.Equal(5, at(P + "fightingImage").transform.childCount);
        // The head image toggles ExpPanel.isShow, so two clicks return it to its starting value
        // whatever that was.
        bool shown = ExpPanel.isShow;
        click(P + "playerHeadImage");
        Assert.NotEqual(shown, ExpPanel.isShow);
        click(P + "playerHeadImage");
        Assert.Equal(shown, ExpPanel.isShow);
        click(P + "VIPSprite");
        Assert.Contains("menuOpen vip", output.ToString());
    }

    [Fact]
    public void RoleAndContractPushesRefreshTheHead()
    {
        // The pushed role info raises the level to 50 and lowers hp and mp. The fighting label
        // shows the total with the +500 gain in green markup.
        GameServer.push("rRoleInfo");
        tick();
        Assert.Equal("Lv50", text(P + "lvLabel"));
        Assert.Equal("6000/10000", text(P + "bloodLabel"));
        Assert.Equal("2500/4000", text(P + "energyLabel"));
        Assert.Equal(75, width(P + "New Game Object/playerBlood"));
        Assert.Equal(84, width(P + "New Game Object/playerEnergy"));
        Assert.Equal("战力:12345 [00ff00]+500", text("UIRoot/ChangeFighting/label"));
        Assert.Equal("vip4", at(P + "VIPSprite").GetComponent<UISprite>().spriteName);
        // A VIP rise adds the level-up effect under the VIP sprite; after sixty ticks and another
        // push it is gone.
        Assert.NotNull(GameObject.Find(P + "VIPSprite/GUI_VIP_levelUp(Clone)"));
        Assert.Same(PlayerData.getInstance().data, RolePlayer.getInstance().roleData);
        tick(60);
        GameServer.push("rRoleInfo");
        tick();
        Assert.Null(GameObject.Find(P + "VIPSprite/GUI_VIP_levelUp(Clone)"));
        // rRoleInfo is pushed twice, yet only one UpdateLevel 50 call reaches the Android side.
        Assert.Equal(new[] { "UpdateLevel 50" }, AndroidJavaObject.calls.FindAll(delegate (string c) { return c.StartsWith("UpdateLevel"); }));
        GameServer.push("rContract");
        click(P + "contract");
        Assert.Equal("契约：2030/12/31到期", text("UIRoot/TipsPanel/text"));
    }

    [Fact]
    public void PlayerHeadRules()
    {
        RoleData data = PlayerData.getInstance().data;
        PlayerPanel panel = GameLoader.playerPanel;
        // Raising fighting by 50 and refreshing shows +50, and the change label is gone after 21
        // ticks.
        data.fighting += 50;
        panel.refreshData();
        Assert.Equal("战力:12345 [00ff00]+50", text("UIRoot/ChangeFighting/label"));
        tick(21);
        Assert.Null(GameObject.Find("UIRoot/ChangeFighting"));
        // With zero left, the contract icon is tinted (0,1,1) and its tip shows the expired text.
        panel.updateContract(0);
        Assert.Equal(new Color(0f, 1f, 1f), at(P + "contract").GetComponent<UISprite>().color);
        click(P + "contract");
        Assert.Equal("契约：已过期", text("UIRoot/TipsPanel/text"));
        panel.upgradeVIPType();
        tick(1);
        Assert.NotNull(GameObject.Find(P + "VIPSprite/GUI_VIP_levelUp(Clone)"));
        tick(60);
        Assert.Null(GameObject.Find(P + "VIPSprite/GUI_VIP_levelUp(Clone)"));
        // showEverything(false) leaves the panel at (-780, 510) after four ticks.
        panel.showEverything(false);
        tick(4);
        Assert.Equal(new Vector3(-780, 510, 0), at("mainUI/playerPanel").transform.localPosition);
        // In scene 60100 the fighting-change label is suppressed. The contract icon is removed by
        // updateContract(100), and a repeat call must not bring it back. Clicks on the head image
        // and VIP sprite do nothing.
        data.sceneId = 60100;
        data.fighting += 50;
        panel.refreshData();
        Assert.Null(GameObject.Find("UIRoot/ChangeFighting"));
        panel.updateContract(100);
        panel.updateContract(100);
        Assert.Null(GameObject.Find("mainUI").transform.Find("playerPanel/contract"));
        bool shown = ExpPanel.isShow;
        click(P + "playerHeadImage");
        click(P + "VIPSprite");
        Assert.Equal(shown, ExpPanel.isShow);
        Assert.DoesNotContain("menuOpen vip", output.ToString());
    }

    static void targetKey()
    {
        // Key "6" on the SDK object is the target key.
        GameObject.Find("SDKInterface").SendMessage("OnPress", "6");
    }

    [Fact]
    public void TargetKeyTargetsThingsInSightInTurn()
    {
        targetKey();
        // With nothing in sight, the press opens no target head.
        Assert.Null(GameObject.Find("mainUI/npcHeadPanel"));
        GameServer.push("monstersIn");
        GameServer.push("playerIn");
        // Avatars are named by thing id under the Thing root.
        Assert.Same(ThingUtil.getThingById(20001).avatar, GameObject.Find("Thing/20001"));
        // Successive presses go through the two monsters and then the player, whose head uses the
        // player icon path.
        targetKey();
        Assert.Equal("images/icon/headIcon/m1001.png", at(N + "Image").GetComponent<Image>().Url);
        Assert.Equal("Lv30", text(N + "lvLabel"));
        Assert.Equal("[野狼]", text(N + "nameLabel"));
        Assert.Equal("100%", text(N + "bloodLabel"));
        targetKey();
        Assert.Equal("[山贼]", text(N + "nameLabel"));
        targetKey();
        Assert.Equal("images/icon/headIcon/u2_s.png", at(N + "Image").GetComponent<Image>().Url);
        Assert.Equal("Lv40", text(N + "lvLabel"));
        // Clicking a player target opens MenuPopUpList. Its type follows the scene: default
        // normally, the peak type at a fixed position in scene 60501, and no menu at all in 60100.
        click(N + "Image");
        Assert.Equal("[test2] Lv40", text("UIRoot/MenuPopUpList/label"));
        Assert.Equal(MenuPopUpList.T_DEFAULT, MenuPopUpList.getInstance().type);
        PlayerData.getInstance().data.sceneId = 60501;
        click(N + "Image");
        Assert.Equal(MenuPopUpList.T_PEAK_VS_DEFAULT, MenuPopUpList.getInstance().type);
        Assert.Equal(new Vector3(-136f, 105f, 0), MenuPopUpList.getInstance().transform.localPosition);
        // Clicking the menu itself closes it before the next scene is tried.
        click("UIRoot/MenuPopUpList");
        PlayerData.getInstance().data.sceneId = 60100;
        click(N + "Image");
        Assert.Null(GameObject.Find("UIRoot/MenuPopUpList"));
        targetKey();
        Assert.Equal("[野狼]", text(N + "nameLabel"));
        // After the first monster's avatar is destroyed and the monsters are pushed again, four
        // presses end on the second monster.
        Object.Destroy(GameObject.Find("Thing/20001"));
        GameServer.push("monstersIn");
        for (int i = 0; i < 4; i++)
            targetKey();
        Assert.Equal("[山贼]", text(N + "nameLabel"));
    }

    [Fact]
    public void OnlyTheTargetsHpMovesTheHead()
    {
        GameServer.push("monstersIn");
        targetKey();
        targetKey();
        // A full bar is 70 wide. At 25%, 70 × 0.25 = 17.5 shows as 17.
        Assert.Equal(70, width(N + "npcInfo/playerBlood"));
        GameServer.push("monstersHurt");
        Assert.Equal("25%", text(N + "bloodLabel"));
        Assert.Equal(17, width(N + "npcInfo/playerBlood"));
        // Once the target moves back to the first monster, a later hurt push leaves its 100% head
        // unchanged, so hp changes of other things don't reach the head.
        targetKey();
        GameServer.push("monstersHurt");
        Assert.Equal("[野狼]", text(N + "nameLabel"));
        Assert.Equal("100%", text(N + "bloodLabel"));
        Assert.Equal(70, width(N + "npcInfo/playerBlood"));
    }

    [Fact]
    public void TargetHpPercentAndVisibilityRules()
    {
        NpcHeadPanel panel = GameLoader.npcHeadPanel;
        // Hp 1 of 1000, which is 0.1%, shows as 1%. Only hp 0 shows 0%, and hp above max is capped
        // at 100%.
        panel.refreshData(new AnData { roleId = 7, nickname = "wolf", headSrc = "m1", hp = 1, maxHp = 1000 });
        Assert.Equal("1%", text(N + "bloodLabel"));
        panel.refreshData(new AnData { roleId = 7, nickname = "wolf", headSrc = "m1", hp = 0, maxHp = 1000 });
        Assert.Equal("0%", text(N + "bloodLabel"));
        panel.setHpData(new AnData { hp = 2000, maxHp = 1000 });
        Assert.Equal("100%", text(N + "bloodLabel"));
        // With the AnData target, showEverything(true) hides the head. With a UsData target of id
        // 10001, which is the player's own avatar id, it stays shown. In scene 60400,
        // showEverything(false) also keeps it shown.
        panel.showEverything(true);
        Assert.Null(GameObject.Find("mainUI/npcHeadPanel"));
        panel.refreshData(new UsData { roleId = 10001, nickname = "me" });
        panel.showEverything(true);
        Assert.NotNull(GameObject.Find("mainUI/npcHeadPanel"));
        PlayerData.getInstance().data.sceneId = 60400;
        panel.showEverything(false);
        Assert.NotNull(GameObject.Find("mainUI/npcHeadPanel"));
    }

    [Fact]
    public void PingShowsTheDelayAndServerTime()
    {
        // Within 22 ticks a heartbeat has been sent. The label shows 20 ms in green and the server
        // time as hh:mm:ss.
        tick(22);
        Assert.Contains("server <- sHeart", output.ToString());
        Assert.Matches(@"^\[fff100\]Ping:\[00ff00\]20ms\n\[-\]服务器时间:\[-\]\[00ff00\]\d\d:\d\d:\d\d", text(Ping));
    }

    [Fact]
    public void PingColoursFollowTheDelay()
    {
        // Sleeping before answering rHeart lengthens the measured delay. The shorter wait gives a
        // three-digit yellow value and the longer one a red value.
        tick(12);
        Thread.Sleep(450);
        send("rHeart", GlobalVar.server_tick);
        tick(10);
        Assert.Matches(@"Ping:\[fff100\]\d{3}ms", text(Ping));
        Thread.Sleep(300);
        send("rHeart", GlobalVar.server_tick);
        tick(10);
        Assert.Matches(@"Ping:\[ff0000\]\d{3,}ms", text(Ping));
    }

    [Fact]
    public void PlayFunIconsOpenTheirModules()
    {
        // The icon opens a panel of module icons; clicking one closes the panel and opens that
        // module under UIRoot.
        click("mainUI/playFunIcon");
        Assert.NotNull(GameObject.Find("mainUI/PlayFunPanel/loopTaskWindow"));
        click("mainUI/PlayFunPanel/SettingWindow");
        Assert.Null(GameObject.Find("mainUI/PlayFunPanel"));
        Assert.NotNull(GameObject.Find("UIRoot/SettingWindow"));
    }

    [Fact]
    public void PlayFunIconsFollowLevelAndType()
    {
        PlayFunPanel panel = PlayFunPanel.instance;
        // There are two icons at first. Reopening the function and pushing role info adds the
        // peakVs icon, making three.
        Assert.Equal(2, panel.iconList.Count);
        MainWinUtil.OpenFunction("playFunIcon", false);
        GameServer.push("rRoleInfo");
        Assert.Equal(3, panel.iconList.Count);
        Assert.NotNull(panel.GetIconByName("peakVs"));
        Assert.NotNull(GameObject.Find("mainUI/playFunIcon"));
    }
}
