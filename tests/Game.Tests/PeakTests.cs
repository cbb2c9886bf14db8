using System.Collections.Generic;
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
        string s = "";
        foreach (UILabel l in GameObject.Find(path).GetComponentsInChildren<UILabel>())
            s += l.text + "|";
        return s;
    }

    void sent(string request)
    {
        Assert.Contains("server <- " + request, output.ToString());
    }

    static ProtoTeamer member(long id, string name)
    {
        return new ProtoTeamer { role_id = id, name = name, lvl = 50, force = 9000 };
    }

    static Proto50101501 team(long leader, int signup, int leftTick)
    {
        Proto50101501 t = new Proto50101501 { is_create = 1, team_name = "天下无双", team_force = 35000, leader_id = leader, is_signup = signup, left_signup_tick = leftTick, apply_amount = 2 };
        t.teamer_info.AddRange(new ProtoTeamer[] { member(10001, "test1"), member(10002, "剑圣") });
        return t;
    }

    const string my = "UIRoot/MyTeamPanel/GameObject/", list = "UIRoot/OtherTeamPanel/dragList/DragListView", bid = "UIRoot/PeakBidWindow/content";

    [Fact]
    public void MyTeamShowsTheTeamAndCountsDown()
    {
        MyTeamPanel panel = open<MyTeamPanel>();
        panel.setTeamInfo(new Proto50101501());
        click(my + "创建战队");
        Assert.NotNull(GameObject.Find("UIRoot/peakVsCreateTeam"));
        panel.setTeamInfo(team(10001, 0, 2));
        string s = shown("UIRoot/MyTeamPanel");
        Assert.Contains("天下无双|35000||[队长]test1|50级  战力:9000|剑圣|50级  战力:9000|等待队员加入(申请2)|", s);
        Assert.NotNull(GameObject.Find(my + "战队解散"));
        click(my + "报 名");
        sent("sPeakEnroll");
        tick(11);
        Assert.Contains("报名剩余时间：00:00:02", shown("UIRoot/MyTeamPanel"));
        tick(20);
        click(my + "报 名");
        sent("sPeakEnter");
        panel.setModelInfo(new Proto50100156 { role_id = 10002, career = 2 });
        tick();
        Transform cell2 = panel.gameObject.GetComponentsInChildren<PeakTeamCell>()[1].transform;
        Assert.True(cell2.Find("role_2").gameObject.activeSelf);
        panel.showModel(false);
        Assert.False(cell2.Find("role_2").gameObject.activeSelf);
    }

    [Fact]
    public void OnlyLeaderDissolvesAndEnrolledCannotEnroll()
    {
        MyTeamPanel panel = open<MyTeamPanel>();
        panel.setTeamInfo(team(10002, 1, -1));
        Assert.Null(GameObject.Find(my + "战队解散"));
        click(my + "报 名");
        click(my + "退出队伍");
        Assert.Contains("已报名", shown("UIRoot/MyTeamPanel"));
        Assert.DoesNotContain("sPeakEnroll", output.ToString());
        sent("sPeakExitTeam");
    }

    static Proto50101509 page(params string[] names)
    {
        Proto50101509 p = new Proto50101509();
        foreach (string n in names)
            p.team_list.Add(new ProtoTravelTeam { team_id = 7, team_name = n, leader_name = "剑圣", team_force = 100, server_name = "S1", teamer_amount = 3 });
        return p;
    }

    [Fact]
    public void TeamListAppendsNextPageOnlyAfterScrollingToEnd()
    {
        OtherTeamPanel panel = open<OtherTeamPanel>();
        panel.setData(page("a", "b"));
        Assert.Equal("a|剑圣|100|S1|3|查 看|b|剑圣|100|S1|3|查 看|", shown(list));
        click(list + "/cell1/chatInput");
        Assert.Contains("menuOpen peakVsTeamInfo", output.ToString());
        sent("sPeakTeamInfo 7");
        GameObject.Find(list).SendMessage("OnScroll", -100f);
        sent("sPeakDivisionInfo 1");
        panel.setData(page("c"));
        Assert.Matches("^a\\|.*\\|b\\|.*\\|c\\|", shown(list));
        panel.setData(page("d"));
        Assert.Equal("d|剑圣|100|S1|3|查 看|", shown(list));
    }

    const string create = "UIRoot/peakVsCreateTeam/content/";

    [Fact]
    public void CreateTeamSendsTheIconAndTheName()
    {
        send("menuOpen", new ModuleParam("peakVsCreateTeam"));
        tick(11);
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
        sent("sPeakJoinTeam 502");
        send("rPeakJoinTeam");
        Assert.Equal(3, output.ToString().Split("sPeakTeamList").Length);
    }

    static void bidWindow()
    {
        open<PeakBidWindow>();
        Proto50101510 a = new Proto50101510 { team_id = 601, team_name = "甲" }, b = new Proto50101510 { team_id = 602, team_name = "乙" };
        a.teamer_list.AddRange(new ProtoTeamer[] { member(1, "a1"), member(2, "a2"), member(3, "a3") });
        b.teamer_list.Add(member(4, "b1"));
        send("rPeakTeamInfo", a);
        send("rPeakTeamInfo", b);
        send("rPeakBidList", new List<int> { 10000, 250000, 500000 });
        send("rPeakBidTurns", 2);
    }

    [Fact]
    public void BidConfirmsAndSendsTurnTeamAndAmount()
    {
        bidWindow();
        Assert.Contains("甲|乙|[队长]a1|50级  战力:9000|b1|", shown(bid + "/GameObject"));
        GameObject.Find(bid).transform.GetChild(3).gameObject.SendMessage("OnClick");
        click(bid + "/250000");
        click(bid + "/下 注");
        Assert.Contains("乙", shown("UIRoot/MyAlert"));
        click("UIRoot/MyAlert/ok");
        sent("sPeakBid [2,602,250000]");
    }

    [Fact]
    public void BidNeedsCopperAndBoundCopper()
    {
        bidWindow();
        click(bid + "/下 注");
        Assert.Contains("甲", shown("UIRoot/MyAlert"));
        click("UIRoot/MyAlert/ok");
        sent("sPeakBid [2,601,10000]");
        click(bid + "/500000");
        click(bid + "/下 注");
        Assert.Contains("铜钱不足", shown("UIRoot/OperateAlert"));
        Assert.Null(GameObject.Find("UIRoot/MyAlert"));
    }
}
