/*
 * Tests the SDK bridge: which Android calls each platform and market produce, how pay strings are
 * built, and how phone callbacks and Escape reach the game. Calls are read from
 * AndroidJavaObject.calls, which the constructor clears so that each test sees only its own.
 * Dispose resets the open id and the login gift counters before the base teardown. waitFor()
 * covers results that come from background web requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest, IDisposable
{
    SDKInterface sdk;
    GameObject phone;
    /// <summary>
    /// A shared static list, cleared in the constructor but not in Dispose.
    /// </summary>
    List<string> calls = AndroidJavaObject.calls;
    /// <summary>
    /// The file where the QQ pay stores the server sign and which the php callback removes.
    /// </summary>
    string serverData = Application.persistentDataPath + "/server.data";

    public SdkTests()
    {
        sdk = SDKInterface.Instance;
        phone = GameObject.Find("SDKInterface");
        calls.Clear();
    }

    /// <summary>
    /// new hides the base Dispose, but the class lists IDisposable again, so xUnit's interface call
    /// reaches this method, which then runs the base one.
    /// </summary>
    public new void Dispose()
    {
        SDKInterface.openId = "";
        LoginGiftDataCenter.loginDays = LoginGiftDataCenter.giftDays = 0;
        base.Dispose();
    }

    void waitFor(Func<bool> done)
    {
        // Up to 100 polls 50 ms apart, about five seconds, with a tick after each; the final
        // assert fails the test if the condition never held.
        for (int i = 0; i < 100 && !done(); i++)
        {
            Thread.Sleep(50);
            tick();
        }
        Assert.True(done());
    }

    [Fact]
    public void StartCreatesTheSdkOnce()
    {
        Assert.True(SDKInterface.IsDontNeedEffect);
        // Start has already sent Init and the player report, and a later rLogin reports the info
        // once more.
        Assert.Contains("android: Init\nandroid: UpdatePlayerInfo 10001 test1 45 1 1-区 500 102 无\n", output.ToString());
        send("rLogin", PlayerData.getInstance().data);
        Assert.Equal(new[] { "UpdatePlayerInfo 10001 test1 45 1 1-区 500 102 无" }, calls);
        Assert.Same(sdk, phone.GetComponent<SDKInterface>());
    }

    [Fact]
    public void ChannelIsReadFromTheSdkConfigAtTheStart()
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Resources/loading/sdkConfig.txt");
        string config = File.ReadAllText(path);
        // The config holds a Vivo line only while start() runs; finally restores the original so
        // later tests read the usual file.
        File.WriteAllText(path, "Vivo 1400001 s2 3 127.0.0.1:8780 false");
        try
        {
            start();
        }
        finally
        {
            File.WriteAllText(path, config);
        }
        Assert.Equal(SDKPlatformType.Vivo, SDKPlatform.CUR_PLATFORM);
        Assert.Equal("s2", ServerConfig.sign);
        Assert.False(SDKInterface.IsDontNeedEffect);
        GameObject.Find("SDKInterface").SendMessage("CheckLoginOut", "x");
        // Under Vivo the info report has fewer fields in a different order, and CheckLoginOut
        // calls LoginOut.
        Assert.Equal(new[] { "Init", "UpdatePlayerInfo 10001 45 3 test1", "LoginOut" }, calls);
    }

    [Fact]
    public void PlatformAndMarketChooseTheCalls()
    {
        SDKInterface.Login("yijie");
        SDKInterface.ShieldPush(true);
        SDKInterface.copyToClipboard("abc");
        // Of the three createRole attempts and the two CheckYYBLogin calls, one of each reaches
        // the phone. Of the two market settings tried with CheckLoginOut and CheckShowCenter, one
        // LoginOut and one ShowCenter appear. The final UpdateLevel, under uc, is the only
        // UpdateLevel.
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.mi;
        SDKInterface.UpdateLevel(46);
        SDKInterface.createRole();
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.yyw;
        ServerConfig.market = 1760001;
        SDKInterface.createRole();
        sdk.CheckYYBLogin("qq");
        ServerConfig.market = 1400001;
        SDKInterface.createRole();
        sdk.CheckYYBLogin("qq");
        sdk.CheckLoginOut("");
        sdk.CheckShowCenter("");
        ServerConfig.market = 2220001;
        sdk.CheckLoginOut("");
        sdk.CheckShowCenter("");
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.uc;
        SDKInterface.UpdateLevel(46);
        Assert.Equal(new[] { "Login yijie", "ShieldPush True", "setClipboard abc", "createRole", "Login qq", "LoginOut", "ShowCenter", "UpdateLevel 46" }, calls);
    }

    [Fact]
    public void PayStringsCarryRoleServerAndMoney()
    {
        // The same Pay(105) gives a different string on each platform, each carrying the sign and
        // server as s1|1.
        foreach (SDKPlatformType p in new[] { SDKPlatformType.uc, SDKPlatformType.baidu, SDKPlatformType.Quick, SDKPlatformType.mi, SDKPlatformType.FeiYue })
        {
            SDKPlatform.CUR_PLATFORM = p;
            sdk.Pay(105);
        }
        Assert.Equal(new[] { "Pay 10 10001 test1 45 s1|1", "Pay 元宝 10 s1|1", "Pay 105 0.1 10 s1|1",
            "Pay 10 500 102 45 无 test1 10001 1 s1|1", "Pay 1 10001 s1|1 1000" }, calls);
    }

    [Fact]
    public void ServerSignIsKeptUntilThePhpIsCalled()
    {
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.QQ;
        sdk.Pay(60);
        // QQ pay writes the current sign s1 to server.data.
        Assert.StartsWith("Pay 60 207000010 s1|1|", calls[0]);
        Assert.Equal("s1", File.ReadAllText(serverData).Trim());
        // The sign is changed after paying, yet the php request gets serverFlag s1 from the file,
        // which is then deleted.
        ServerConfig.sign = "s2";
        phone.SendMessage("SendMsgToPhp", "http://" + ServerConfig.center_server + "/api/yyb.php?openid=abc");
        waitFor(delegate { return !File.Exists(serverData); });
        Assert.Contains("center <- /api/yyb.php?openid=abc&serverFlag=s1&market=1", output.ToString());
    }

    [Fact]
    public void UnpaidOrderAnswersStopThePay()
    {
        SDKInterface.openId = "abc";
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.Vivo;
        // Vivo pay sends a pay_callback request with the money and ext fields and also a phone Pay
        // call.
        sdk.Pay(100);
        waitFor(delegate { return calls.Count > 0; });
        Assert.Contains("center <- /jalsalor/api/pay_callback.php?r=vivo&type=PUSH&money=10&ext=s1|1|10001", output.ToString());
        Assert.Equal("Pay   元宝 可购买游戏中道具 10 102 45 无 10001 test1 1-区", calls[0]);
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.WeiUU;
        // For WeiUU the order-id request is sent, but no second phone call follows within ten more
        // ticks.
        sdk.Pay(100);
        waitFor(delegate { return output.ToString().Contains("r=wyhjh&getOrderId=1&userID=abc&productID=207000010&productName=元宝&productDesc=100元宝&money=10"); });
        for (int i = 0; i < 10; i++)
        {
            Thread.Sleep(50);
            tick();
        }
        Assert.Single(calls);
    }

    [Fact]
    public void ReportsFollowThePlatform()
    {
        // One report in three forms: plain, with createRole under ljapp, and with enterServer
        // under qihoo. Each shows level 1 here.
        PlayerData.getInstance().data.sceneId = 60100;
        SDKInterface.UpdatePlayerInfo();
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.ljapp;
        SDKInterface.UpdatePlayerInfo();
        SDKPlatform.CUR_PLATFORM = SDKPlatformType.qihoo;
        SDKInterface.UpdatePlayerInfo();
        Assert.Equal(new[] { "UpdatePlayerInfo 10001 test1 1 1 1-区 500 102 无", "UpdatePlayerInfo createRole 10001 test1 1 1 1-区 500 102 无",
            "UpdatePlayerInfo enterServer 10001 test1 1 1 1-区 500 102 无" }, calls);
    }

    [Fact]
    public void PhoneCallbacksReachTheGame()
    {
        // "login x" sets openId to x and "logout" clears it.
        phone.SendMessage("OnMessage", "login abc");
        Assert.Equal("abc", SDKInterface.openId);
        phone.SendMessage("OnMessage", "logout");
        Assert.Equal("", SDKInterface.openId);
        phone.SendMessage("OnMove", "0.5 -1");
        // With hp at 0 the second move is ignored, so the joystick keeps the first position.
        PlayerData.getInstance().data.hp = 0;
        phone.SendMessage("OnMove", "1 1");
        Assert.Equal(new Vector3(0.5f, -1, 0), Joystick.position);
        bool shown = ExpPanel.isShow;
        // Key "5" toggles the exp panel. After keys "0" and "8" the talk popup has been destroyed
        // and npcTalk opened.
        phone.SendMessage("OnPress", "5");
        Assert.Equal(!shown, ExpPanel.isShow);
        NpcTalkPopup talk = UICreate.create<NpcTalkPopup>(GameObject.Find("UIRoot"), 0, 0);
        UICreate.create<TaskCell>(GameObject.Find("UIRoot"), 0, 0);
        phone.SendMessage("OnPress", "0");
        phone.SendMessage("OnPress", "8");
        Assert.False(talk);
        Assert.Contains("menuOpen npcTalk", output.ToString());
    }

    [Fact]
    public void EscapeShowsTheExitTipsWhileANextDayGiftWaits()
    {
        // With no gift waiting, Escape exits at once. After rLoginGift it shows the exit tips
        // instead: confirm exits and cancel closes them. With loginDays 7, Home exits directly.
        Input.PressKey(KeyCode.Escape);
        tick();
        Assert.Equal(new[] { "Exit" }, calls);
        tick(11);
        GameServer.push("rLoginGift");
        Input.PressKey(KeyCode.Escape);
        tick();
        Assert.Single(calls);
        click("UIRoot/ExitTipsPopup/确 定");
        click("UIRoot/ExitTipsPopup/取 消");
        Assert.Null(GameObject.Find("UIRoot/ExitTipsPopup"));
        LoginGiftDataCenter.loginDays = 7;
        tick(11);
        Input.PressKey(KeyCode.Home);
        tick();
        Assert.Equal(new[] { "Exit", "Exit", "Exit" }, calls);
    }
}
