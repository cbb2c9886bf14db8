/*
 * Covers the trial task window and the loop task window. open() builds a GameObject under UIRoot
 * and adds the component type found by name in GameLoader's assembly, so a window is created
 * without the menu; openLoop() goes through the menu instead. Results are read as label text, path
 * existence, or count(). count() counts a request in output only where it fills a whole line.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;
using Xunit;

public class TaskTests : GameTest
{
    const string Trial = "UIRoot/ChooseTaskWindow/content/";
    const string Loop = "UIRoot/loopTaskWindow/content";

    static void open(string type, int frames = 2)
    {
        // The name serves both as the object name and as the type looked up in the assembly that
        // holds GameLoader.
        GameObject go = new GameObject(type);
        go.transform.parent = GameObject.Find("UIRoot").transform;
        go.AddComponent(typeof(GameLoader).Assembly.GetType(type));
        tick(frames);
    }

    static void openLoop()
    {
        send("menuOpen", new ModuleParam("loopTaskWindow"));
        tick(2);
    }

    static bool has(string path)
    {
        return GameObject.Find(path) != null;
    }

    static string text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    int count(string request)
    {
        // Splitting on the request plus a newline gives one part more than there are matching
        // lines; two sends give three parts and a count of 2. A request with more arguments on the
        // same line is not counted.
        return output.ToString().Split("server <- " + request + "\n").Length - 1;
    }

    static List<UILabel> labels()
    {
        return new List<UILabel>(GameObject.Find(Loop).GetComponentsInChildren<UILabel>());
    }

    [Fact]
    public void TrialTasksShowByStatusAndSendTheirActions()
    {
        open("ChooseTaskWindow");
        // Cells follow their task status: cell1 offers accept, cell2 fast finish and abandon, and
        // cell3 finish.
        Assert.Equal("今日剩余次数：3", text(Trial + "label"));
        Assert.Equal("击败[ffff00]初级试炼守卫[-]10只", text(Trial + "cell1/label"));
        Assert.Equal("12000", GameObject.Find(Trial + "cell2").transform.GetChild(10).GetComponent<UILabel>().text);
        Assert.True(has(Trial + "cell1/accept") && !has(Trial + "cell1/finish"));
        Assert.True(has(Trial + "cell2/button_bg2/fastFinish") && has(Trial + "cell2/button_bg2/abandon") && !has(Trial + "cell2/accept"));
        Assert.True(has(Trial + "cell3/finish") && !has(Trial + "cell3/button_bg2"));
        click(Trial + "cell1/accept");
        click(Trial + "cell2/button_bg2/abandon");
        click(Trial + "cell3/finish");
        Assert.Contains("sAcceptTask 60001\nserver <- sAbandonTask 60002\nserver <- sDeliverTask 60003", output.ToString());
        // After six more ticks, four sTrialTaskInfo requests have been sent in all.
        tick(6);
        Assert.Equal(4, count("sTrialTaskInfo"));
        // Clicking the task text routes the player to the task's target thing.
        click(Trial + "cell1/label");
        Assert.Equal(506003505, RolePlayer.getInstance().route.thingId);
        click(Trial + "一键完成高级试炼");
        Assert.StartsWith("您确定花费10元宝", text("UIRoot/MyAlert/label"));
        click("UIRoot/MyAlert/ok");
        Assert.Equal(1, count("sTrialFinishAll"));
        click(Trial + "btnClose");
        Assert.False(has("UIRoot/ChooseTaskWindow") || AppFacade.getInstance().HasMediator(ChooseTaskMediator.NAME));
    }

    [Fact]
    public void FastFinishCostsByLevelUntilNoMoreTips()
    {
        NoMoreTipsWindow.tipsDic2.Clear();
        open("ChooseTaskWindow");
        // Three tasks with status 3 show fast finish in every cell, and the prompt asks 5, 7 and
        // 10 for cells 1 to 3.
        Proto51400347 info = new Proto51400347 { left_times = 3 };
        for (int i = 1; i <= 3; i++)
            info.task_list.Add(new ProtoTrialTask { task_id = 60000 + i, status = 3 });
        send("rTrialTaskInfo", info);
        for (int i = 0; i < 3; i++)
        {
            click(Trial + "cell" + (i + 1) + "/button_bg2/fastFinish");
            Assert.StartsWith("是否花费" + new[] { 5, 7, 10 }[i] + "元宝", text("UIRoot/NoMoreTipsWindow/label"));
            // The first two prompts are cancelled; on the third, noMoreTips is ticked and ok then
            // sends. After that, the next fast finish on cell 3 sends without asking, giving two
            // sends for 60003 and none for 60001.
            click("UIRoot/NoMoreTipsWindow/" + (i < 2 ? "cancel" : "noMoreTips"));
        }
        click("UIRoot/NoMoreTipsWindow/ok");
        click(Trial + "cell3/button_bg2/fastFinish");
        Assert.False(has("UIRoot/NoMoreTipsWindow"));
        Assert.Equal(2, count("sFastFinish 60003"));
        Assert.Equal(0, count("sFastFinish 60001"));
    }

    [Fact]
    public void LoopTaskPromptPlaysTheDramaThenOpensTheWindow()
    {
        // The prompt shows a drama popup first. Three ticks later, Yes opens npcTalk and the loop
        // window and closes the prompt.
        open("LoopTaskConfirmPanel", 1);
        Assert.True(has("UIRoot/DramaPopup"));
        tick(3);
        click("UIRoot/LoopTaskConfirmPanel/Yes");
        Assert.Contains("menuOpen npcTalk", output.ToString());
        Assert.False(has("UIRoot/LoopTaskConfirmPanel"));
        Assert.True(has("UIRoot/loopTaskWindow"));
    }

    static Proto51400344 loopInfo(int index, int status, int star)
    {
        // Builds a loop update for task 70001 with a total of 20 and the given index, status and
        // star.
        Proto51400344 info = new Proto51400344 { routine_task_index = index, total_routine_size = 20 };
        info.routine_task = new ProtoRoutineTask { task_id = 70001, status = status, task_star = star };
        return info;
    }

    [Fact]
    public void LoopTaskWindowShowsTheTaskAndGoesAccept()
    {
        openLoop();
        string all = string.Join("|", labels().ConvertAll(delegate(UILabel l) { return l.text; }));
        Assert.Contains("接受任务|2|1|一键完成|52000|30000|180元宝|", all);
        Assert.Contains("|进度：2/20|第3环|收集[00ff00]灵草[-]5株交给药师", all);
        Assert.False(has(Loop + "/finish"));
        click(Loop + "/GameObject/前 往");
        Assert.Equal(1, count("sAcceptTask 70001"));
        // Going to the task accepts it and closes the window together with its mediator.
        Assert.False(has("UIRoot/loopTaskWindow") || AppFacade.getInstance().HasMediator(LoopTaskMediaor.NAME));
    }

    [Fact]
    public void StarsColourAndFinishedTaskOffersAwards()
    {
        openLoop();
        List<UIAtlasSimpleBg> stars = new List<UIAtlasSimpleBg>(GameObject.Find(Loop).GetComponentsInChildren<UIAtlasSimpleBg>()).FindAll(delegate(UIAtlasSimpleBg s) { return s.name == "star"; });
        UILabel exp = labels().Find(delegate(UILabel l) { return l.text == "52000"; });
        // Star and exp colours follow the star level. At the opening star, star 2 is white, star 3
        // is (0,1,1) and exp is white. At star 4 exp turns (1,0,1), at star 5 (1,0.5,0), and the
        // first star's child shows from star 4.
        Assert.True(stars[2].color == Color.white && stars[3].color == new Color(0, 1, 1) && exp.color == Color.white);
        Assert.False(stars[0].transform.GetChild(0).gameObject.activeSelf);
        click(Loop + "/GameObject/button_bg2/label");
        send("rLoopTaskInfo", loopInfo(3, 3, 4));
        Assert.True(stars[3].color == Color.white && exp.color == new Color(1, 0, 1));
        Assert.True(stars[0].transform.GetChild(0).gameObject.activeSelf);
        // Across the two refresh clicks, only one sRefreshStar is sent.
        click(Loop + "/GameObject/button_bg2/label");
        Assert.Equal(1, count("sRefreshStar 70001"));
        // Status 4 shows the finish mark. The two award buttons send sDeliverTask with the id
        // alone and with [70001,1], and rDeliverTask asks for loop info again.
        send("rLoopTaskInfo", loopInfo(3, 4, 5));
        Assert.True(stars[4].color == Color.white && exp.color == new Color(1, 0.5f, 0));
        Assert.True(has(Loop + "/finish"));
        click(Loop + "/GameObject/领取奖励");
        click(Loop + "/GameObject/双倍领取");
        Assert.Contains("sDeliverTask 70001\nserver <- sDeliverTask [70001,1]", output.ToString());
        send("rDeliverTask");
        Assert.Equal(2, count("sLoopTaskInfo"));
    }

    [Fact]
    public void FinishAllIsGreyedUnderVip5AndIndexZeroCloses()
    {
        openLoop();
        // With the player's usual VIP the one-click finish opens no alert; at vipType 104 it asks
        // for 180 and sends sTaskFinishAll after ok.
        click(Loop + "/button_bg/label");
        Assert.False(has("UIRoot/MyAlert"));
        send("menuOpen", new ModuleParam("loopTaskWindow"));
        PlayerData.getInstance().data.vipType = 104;
        openLoop();
        click(Loop + "/button_bg/label");
        Assert.StartsWith("是否花费180元宝", text("UIRoot/MyAlert/label"));
        click("UIRoot/MyAlert/ok");
        Assert.Equal(1, count("sTaskFinishAll"));
        // An update with index 0 closes the window.
        send("rLoopTaskInfo", loopInfo(0, 2, 1));
        Assert.False(has("UIRoot/loopTaskWindow"));
    }
}
