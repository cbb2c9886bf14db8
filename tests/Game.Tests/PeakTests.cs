/*
 * Exercises the peak team screens: the my-team and team-list tabs, team creation with its name
 * checks, the join list and the bid window. Tests drive them with menu messages, clicks and pushed
 * protos. Results are read from output, where sent requests appear as "server <- name args", or
 * from shown(). shown() joins the text of every label under a path so that one string can be
 * matched against the expected layout.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;
using Xunit;

public class PeakTests : GameTest
{
    static T open<T>() where T : Component
    {
        T t = UICreate.create<T>(GameObject.Find("UIRoot"), 0, 0);
        tick();
        return t;
    }

    static string shown(string path)
    {
        // An object with no labels gives the empty string, and every label, the last one included,
        // is followed by '|'.
        string s = "";
        foreach (UILabel l in GameObject.Find(path).GetComponentsInChildren<UILabel>())
            s += l.text + "|";
        return s;
    }

    void sent(string request)
    {
        Assert.Contains("server <- " + request, output.ToString());
    }

    /// <summary>
    /// Base paths for the peak window, its my-team tab, the team list view and the bid window
    /// content.
    /// </summary>
    const string win = "UIRoot/peakVs/content/", my = win + "MyTeamPanel/GameObject/", list = win + "OtherTeamPanel/dragList/DragListView", bid = "UIRoot/PeakBidWindow/content";

    static void openPeakVs()
    {
        send("menuOpen", new ModuleParam("peakVs"));
        tick(2);
    }

    [Fact]
    public void MyTeamTabCreatesTheTeamAndEnrollsOnce()
    {
        openPeakVs();
        sent("sPeakInfo");
        click(my + "加入战队");
        Assert.NotNull(GameObject.Find("UIRoot/peakVsJoinTeam"));
        click(my + "创建战队");
        tick();
        GameObject.Find("UIRoot/peakVsCreateTeam/content/UIInput").GetComponent<UIInput>().Insert("巅峰战队");
        click("UIRoot/peakVsCreateTeam/content/创 建");
        tick();
        // After creation the tab lists the team name and score, the leader, the other member and
        // one pending application.
        Assert.Contains("巅峰战队|35000||[队长]test1|45级  战力:12345|剑圣|52级  战力:22655|等待队员加入(申请1)|", shown(win + "MyTeamPanel"));
        Assert.Equal("team_3", GameObject.Find(my + "team_1").GetComponent<UISprite>().spriteName);
        Assert.NotNull(GameObject.Find(my + "战队解散"));
        Transform model = GameObject.Find(my + "PeakTeamCell/role_1").transform;
        // Switching to the team list hides the role model and switching back shows it again, so
        // the model belongs to the my-team tab.
        click(win + "战队列表");
        Assert.False(model.gameObject.activeSelf);
        click(win + "我的战队");
        Assert.True(model.gameObject.activeSelf);
        tick(10);
        Assert.Contains("报名剩余时间：01:00:00", shown(win + "MyTeamPanel"));
        // Two clicks on the enroll button send sPeakEnroll once: splitting output on it gives two
        // parts.
        click(my + "报 名");
        click(my + "报 名");
        Assert.Contains("已报名", shown(win + "MyTeamPanel"));
        Assert.Equal(2, output.ToString().Split("sPeakEnroll").Length);
    }

    [Fact]
    public void OnlyLeaderDissolvesAndSignupCountsDownToEnter()
    {
        openPeakVs();
        // The team is led by 10002 rather than the player 10001, so the dissolve button is hidden.
        // With left_signup_tick 2, the countdown is gone after 31 ticks and the button then sends
        // sPeakEnter.
        Proto50101501 team = new Proto50101501 { is_create = 1, leader_id = 10002, left_signup_tick = 2, is_signup = 1 };
        team.teamer_info.Add(new ProtoTeamer { role_id = 10002 });
        send("rPeakInfo", team);
        Assert.Null(GameObject.Find(my + "战队解散"));
        tick(31);
        Assert.DoesNotContain("报名剩余时间", shown(win + "MyTeamPanel"));
        click(my + "报 名");
        sent("sPeakEnter");
        // Leaving the team returns the tab to its create-team state.
        click(my + "退出队伍");
        Assert.StartsWith("创建战队|", shown(win + "MyTeamPanel"));
    }

    [Fact]
    public void TeamListTabAppendsNextPageOnlyAfterScrollingToEnd()
    {
        openPeakVs();
        click(win + "战队列表");
        Assert.StartsWith("天下无双|剑圣|35000|S1|2|查 看|逍遥派|", shown(list));
        click(list + "/cell1/chatInput");
        Assert.Contains("menuOpen peakVsTeamInfo", output.ToString());
        sent("sPeakTeamInfo 502");
        // A negative scroll at the end requests division page 1 and keeps the 10 rows until the
        // answer arrives; an empty Proto50101509 then leaves no rows.
        GameObject.Find(list).SendMessage("OnScroll", -100f);
        sent("sPeakDivisionInfo 1");
        Assert.Equal(10, GameObject.Find(list).transform.childCount);
        send("rPeakDivisionInfo", new Proto50101509());
        Assert.Equal(0, GameObject.Find(list).transform.childCount);
    }

    const string create = "UIRoot/peakVsCreateTeam/content/";

    [Fact]
    public void CreateTeamSendsTheIconAndTheName()
    {
        send("menuOpen", new ModuleParam("peakVsCreateTeam"));
        tick(11);
        // The typed name contains a '!' and a space, while the sent JSON-escaped name ends in
        // "abc1", so the name sent differs from the text typed. The icon travels as the string "3"
        // from team_3.
        GameObject.Find(create + "UIInput").GetComponent<UIInput>().Insert("巅峰!战队 abc123xyz");
        click(create + "team_3");
        click(create + "创 建");
        sent("sPeakCreateTeam [\"3\",\"\\u5DC5\\u5CF0\\u6218\\u961Fabc1\"]");
    }

    [Fact]
    public void TeamNameMustBeGivenAndClean()
    {
        send("menuOpen", new ModuleParam("peakVsCreateTeam"));
        tick();
        UIInput input = GameObject.Find(create + "UIInput").GetComponent<UIInput>();
        click(create + "创 建");
        // Each of three tries adds one alert: empty text, a name with a backslash, and the name
        // "客服". None of them sends sPeakCreateTeam.
        input.Insert("a\\b");
        click(create + "创 建");
        input.value = "客服";
        click(create + "创 建");
        Assert.Equal("请先输入战队名称|名称含有非法字符|名称含有非法字符|", shown("UIRoot/OperateAlert"));
        Assert.DoesNotContain("sPeakCreateTeam", output.ToString());
    }

    [Fact]
    public void JoinTeamListsTeamsAndAsksAgainAfterJoining()
    {
        send("menuOpen", new ModuleParam("peakVsJoinTeam"));
        tick();
        Assert.Contains("逍遥派  逍遥子  28000  1/3", shown("UIRoot/peakVsJoinTeam/content/teams"));
        click("UIRoot/peakVsJoinTeam/content/teams/502/加 入");
        // Joining team 502 sends the join and then asks for the list again. Together with the
        // request made on opening, output splits into three parts.
        sent("sPeakJoinTeam 502\nserver <- sPeakTeamList");
        Assert.Equal(3, output.ToString().Split("sPeakTeamList").Length);
    }

    static void bidWindow()
    {
        // The window is created first and the peakBid push then fills it.
        open<PeakBidWindow>();
        GameServer.push("peakBid");
    }

    [Fact]
    public void BidConfirmsAndSendsTurnTeamAndAmount()
    {
        bidWindow();
        Assert.Contains("天下无双|逍遥派|[队长]剑圣|50级  战力:9000|逍遥子|", shown(bid + "/GameObject"));
        // Clicking the content's child at index 3 switches the pick to team 602. After confirming,
        // turn 2, that team and 250000 are sent.
        GameObject.Find(bid).transform.GetChild(3).gameObject.SendMessage("OnClick");
        click(bid + "/250000");
        click(bid + "/下 注");
        Assert.Contains("逍遥派", shown("UIRoot/MyAlert"));
        click("UIRoot/MyAlert/ok");
        sent("sPeakBid [2,602,250000]");
    }

    [Fact]
    public void BidNeedsCopperAndBoundCopper()
    {
        bidWindow();
        // With no choice made, the bid defaults to team 601 and 10000.
        click(bid + "/下 注");
        Assert.Contains("天下无双", shown("UIRoot/MyAlert"));
        click("UIRoot/MyAlert/ok");
        sent("sPeakBid [2,601,10000]");
        // A bid of 500000 is refused with an alert and no confirmation opens.
        click(bid + "/500000");
        click(bid + "/下 注");
        Assert.Contains("铜钱不足", shown("UIRoot/OperateAlert"));
        Assert.Null(GameObject.Find("UIRoot/MyAlert"));
    }
}
