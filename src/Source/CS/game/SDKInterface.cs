/*
 * Connects the Unity game to an Android-side SDK layer. Every native call goes through
 * CallSDKInterface, which calls a method by name on the current Unity player activity. Public
 * methods that take one string (OnMessage, OnMove, OnPress, the Check methods) receive calls in
 * the other direction. Pay and UpdatePlayerInfo build per-platform argument strings from role and
 * server data, switching on SDKPlatform.CUR_PLATFORM; some pay paths first fetch an order over
 * HTTP and only call the native Pay in loadServerComplete. Some pay paths store ServerConfig.sign
 * in server.data, which serverSign reads back for SendMsgToPhp and SendComplete then deletes.
 * Create must run first, because it builds the persistent object, sets Instance and calls the
 * native Init.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;
using AssemblyCSharp;
using System.Collections.Generic;
using MiniJSON;
public class SDKInterface : MonoBehaviour
{

    /// <summary>
    /// Gold units per currency unit, as in the Pay summary. Update also reuses it as its frame
    /// count for debouncing the back and home keys.
    /// </summary>
    private const int EXCHANGE_RATE = 10;

    /// <summary>
    /// Stays null until Create runs, so Instance returns null before then.
    /// </summary>
    private static SDKInterface instance;

    /// <summary>
    /// Last URL sent by SendMsgToPhp, including the appended serverFlag and market query
    /// parameters.
    /// </summary>
    private static string yybUrl;

    /// <summary>
    /// Market ids that drive IsYYBLogin. They are matched against ServerConfig.market.
    /// </summary>
    private static List<int> YYBLoginMarket;
    /// <summary>
    /// Market ids for which CheckLoginOut forwards a native LoginOut.
    /// </summary>
    private static List<int> needLoginOut;
    /// <summary>
    /// Market ids for which CheckShowCenter opens the native center.
    /// </summary>
    private static List<int> needCenterMarket;

    /// <summary>
    /// Markets for which createRole sends nothing, even on the platforms whose case would otherwise
    /// send it.
    /// </summary>
    private static List<int> yywDontCreateRole;

    /// <summary>
    /// Read and cleared only in the Quick branch of UpdatePlayerInfo, and only for one market.
    /// After one CreateRole call it goes back to false, so it has to be set again for the next one.
    /// </summary>
    public static bool IsCreateRole = false;

    /// <summary>
    /// Set from the sixth space-separated token of the sdkConfig text asset in Create. It stays
    /// false when the asset or the token is missing.
    /// </summary>
    public static bool IsDontNeedEffect = false;

    /// <summary>
    /// Path of server.data under persistentDataPath. Every method that touches the file recomputes
    /// it before using it.
    /// </summary>
    private static string serverLogPath;

    /// <summary>
    /// Goes into the order URL as userID in one pay branch and as sid in another. Empty until
    /// something assigns it.
    /// </summary>
    public static string openId = "";

    /// <summary>
    /// Event tag at the front of some player-info reports. It starts as "enterServer" and becomes
    /// "createRole" after the first such report; nothing shown resets it.
    /// </summary>
    private static string enterType = "enterServer";

    /// <summary>
    /// True when the current market is in YYBLoginMarket. CheckYYBLogin uses it to decide whether
    /// to open the native login.
    /// </summary>
    public static bool IsYYBLogin
    {
        get
        {
            if (YYBLoginMarket.Contains(ServerConfig.market))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Membership test of ServerConfig.market in needLoginOut, read by CheckLoginOut.
    /// </summary>
    public static bool IsNeedLoginOut
    {
        get
        {
            if (needLoginOut.Contains(ServerConfig.market))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Membership test of ServerConfig.market in needCenterMarket, read by CheckShowCenter.
    /// </summary>
    public static bool IsNeedShowCenter
    {
        get
        {
            if (needCenterMarket.Contains(ServerConfig.market))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Fills the four market lists once per type load. The numbers are matched exactly against
    /// ServerConfig.market and nothing else.
    /// </summary>
    static SDKInterface()
    {
        List<int> list = new List<int>();
        list.Add(1400001);
        list.Add(2320001);
        list.Add(2320002);
        list.Add(2360002);
        list.Add(2360004);
        list.Add(2280002);
        list.Add(1400002);
        list.Add(350001);
        list.Add(350002);
        list.Add(2100003);
        list.Add(2100004);
        list.Add(2100005);
        list.Add(2100006);
        list.Add(2100007);
        list.Add(2500002);
        list.Add(2700002);
        list.Add(2640002);
        list.Add(2680002);
        YYBLoginMarket = list;

        List<int> list1 = new List<int>();
        list1.Add(1400001);
        list1.Add(2320001);
        list1.Add(2320002);
        list1.Add(2360002);
        list1.Add(2360004);
        list1.Add(2280002);
        list1.Add(1400002);
        list1.Add(350001);
        list1.Add(350002);
        list1.Add(2100003);
        list1.Add(2100004);
        list1.Add(2100005);
        list1.Add(2100006);
        list1.Add(2100007);
        list1.Add(2500002);
        // This is the one id that needLoginOut has and YYBLoginMarket lacks; the other entries of
        // the two lists are the same.
        list1.Add(40030001);
        list1.Add(2700002);
        list1.Add(2640002);
        list1.Add(2680002);
        needLoginOut = list1;

        List<int> list2 = new List<int>();
        list2.Add(2220001);
        list2.Add(2280001);
        list2.Add(2280003);
        list2.Add(2280004);
        list2.Add(2280005);
        list2.Add(2280006);
        list2.Add(2380001);
        list2.Add(2660001);
        needCenterMarket = list2;

        List<int> list3 = new List<int>();
        list3.Add(1760001);
        list3.Add(1760002);
        list3.Add(1760003);
        list3.Add(1760004);
        yywDontCreateRole = list3;
    }

    /// <summary>
    /// Returns null until Create has added the component.
    /// </summary>
    public static SDKInterface Instance
    {
        get
        {
            return SDKInterface.instance;
        }
    }

    /// <summary>
    /// Safe to call more than once: later calls return straight away. It must run before any
    /// instance method is used through Instance.
    /// </summary>
    public static void Create()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("SDKInterface");

            // Keeps the object, and so this component, alive across scene loads. The object is
            // named "SDKInterface", and Unity's native-to-script messaging finds its targets by
            // object name.
            UnityEngine.Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<SDKInterface>();
            // Called before reading the config, so the native SDK is set up even when the config
            // asset is missing.
            Init();

            TextAsset text = Resources.Load<TextAsset>("loading/sdkConfig");
            if (text == null || text.text == null)
            {
                Print("未读取到sdkConfig配置文件");
                IsDontNeedEffect = false;
            }
            else
            {
                // The config is one space-separated line. Only index 5 is read; for example "a b c
                // d e true" gives true.
                string[] strs = text.text.Split(' ');
                // With five tokens or fewer the flag keeps its default of false. A sixth token
                // that is not "true" or "false" makes bool.Parse throw.
                if (strs.Length > 5)
                    IsDontNeedEffect = bool.Parse(strs[5]);


                Print("IsDontNeedEffect=" + IsDontNeedEffect);
            }

        }
    }

    /// <summary>
    /// 游戏里支付,goldNum 按元宝数 1元=10元宝
    /// </summary>
    /// <param name="waresid">Waresid. 传0</param>
    public void Pay(int goldNum, int waresid = 0)
    {
        // Integer division drops any remainder: 65 gold gives money 6, and 5 gold gives 0. The
        // result is kept in the money field, not a local.
        money = goldNum / EXCHANGE_RATE;
        RoleData data = RolePlayer.getInstance().roleData;
        // This local hides the serverSign property, so Pay always uses ServerConfig.sign plus "|"
        // plus the market id, never the value stored in server.data.
        string serverSign = ServerConfig.sign + "|" + ServerConfig.market;
        string url = "http://" + ServerConfig.center_server + "/jalsalor/api/pay_callback.php?r=";
        string itemName = LanUtil.getValue("100211");
        string factionName = data.factionVo.name;
        if (string.IsNullOrEmpty(factionName))
            factionName = LanUtil.getValue("105310");

        string platformId = "";
        // Joins the first two space tokens of the server name with "-": "S1 Dragon Gate" gives
        // "S1-Dragon". A name without spaces is used as it is.
        if (ServerConfig.serverName.Split(' ').Length > 1)
        {
            platformId = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        }
        else
        {
            platformId = ServerConfig.serverName;
        }

        // Each case writes its own field order and separators into one string for the native Pay.
        // Platforms with no case send nothing.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
                url = url + "1sdk";
                string format = "{0} {1} {2} {3}";
                Pay(string.Format(format, money, itemName, ServerConfig.sign, url));
                break;
            case SDKPlatformType.uc:
                Pay(money + " " + data.roleId + " " + data.nickname + " " + data.lvl + " " + serverSign);
                Print("UC支付参数=" + money + " " + data.roleId + " " + data.nickname + " " + data.lvl + " " + serverSign);
                break;
            case SDKPlatformType.XyzzBaidu:
            case SDKPlatformType.baidu:
                Pay(itemName + " " + money + " " + serverSign);
                break;
            case SDKPlatformType.ljapp:
                // money * 100 expresses the amount in hundredths of the currency unit: 60 gold
                // gives money 6, then 600.
                Pay((money * 100) + " 元宝 " + goldNum + " " + serverSign);
                break;
            case SDKPlatformType.Quick:
                Pay(goldNum + " 0.1 " + money + " " + serverSign);
                break;
            case SDKPlatformType.XyzzQQ:
            case SDKPlatformType.CyQQ:
            case SDKPlatformType.LxQQ:
            case SDKPlatformType.LsyQQ:
            case SDKPlatformType.QQ:
                // The Ticks suffix after serverSign makes the extension field differ on each call,
                // even when the same amount is bought twice.
                Pay(goldNum + " 207000010 " + serverSign + "|" + System.DateTime.Now.Ticks + " " + money);
                // Stores ServerConfig.sign in server.data. The serverSign property reads it back
                // in SendMsgToPhp, and SendComplete deletes it once that request finishes.
                writeServerSignToLog();
                break;
            case SDKPlatformType.syg:
                Pay(money + " " + serverSign);
                break;
            case SDKPlatformType.TanWan:
            case SDKPlatformType.TanWanDW:
            case SDKPlatformType.TanWanMS:
            case SDKPlatformType.TanWan51:
                Pay((money * 100) + " " + serverSign + "|" + System.DateTime.Now.Ticks + " " + ServerConfig.serverId);
                break;
            case SDKPlatformType.LeWan:
                Pay(data.nickname + " " + ServerConfig.serverId + " " + serverSign + "|" + data.roleId + " " + money + " " + goldNum + " 207000010");
                writeServerSignToLog();
                break;
            case SDKPlatformType.huawei:
                Pay(money + " 元宝 可购买游戏中道具 " + data.roleId + "|" + serverSign);
                Print("华为支付参数=" + money + " 元宝 可购买游戏中道具 " + data.roleId + "|" + serverSign);
                break;
            case SDKPlatformType.OPPO:
                Pay(serverSign + " " + money + " " + goldNum + "元宝 元宝");
                break;
            case SDKPlatformType.mumayi:
                Pay(ServerConfig.serverId + " " + data.nickname + " " + data.lvl + " 元宝 " + money + " " + serverSign);
                break;
            case SDKPlatformType.JjEfun:
            case SDKPlatformType.EFun:
                Pay(data.roleId + " " + data.nickname + " " + data.lvl + " " + ServerConfig.serverId + " " + serverSign + " " + money + " " + money + "CNY " + goldNum + "元宝");
                break;
            case SDKPlatformType.shenqi:
                Pay(serverSign + "|" + System.DateTime.Now.Ticks + " " + ServerConfig.serverId + " " + money + " " + goldNum + " 元宝");
                break;
            case SDKPlatformType.WeiUU:
                // Builds a query on the pay-callback URL that asks the server for an order id.
                // GetOrderId adds the role and server fields, and the native Pay runs later, in
                // loadServerComplete.
                url = url + string.Format("wyhjh&getOrderId=1&userID={0}&productID={1}&productName={2}&productDesc={3}&money={4}&extension={5}", openId, "207000010", DataUtils.UrlEncode("元宝"), DataUtils.UrlEncode(goldNum + "元宝"), money, serverSign + "|" + System.DateTime.Now.Ticks);
                // The first argument comes back as customParam. loadServerComplete appends the
                // returned orderID to it before calling the native Pay.
                GetOrderId("207000010 元宝 " + goldNum + "元宝 " + money + " " + serverSign + "|" + System.DateTime.Now.Ticks, url);
                break;
            case SDKPlatformType.yyw:
                Pay("元宝 " + money * 100 + " " + serverSign);
                break;
            case SDKPlatformType.zhidian:
                Pay(stringAppend(" ", money * 100, "207000010", "元宝", goldNum, serverSign));
                break;
            case SDKPlatformType.junhai:
                Pay(stringAppend(" ", data.roleId, data.nickname, ServerConfig.serverId, "元宝", "207000010", goldNum, money, serverSign));
                break;
            case SDKPlatformType.ZSY:
                Pay(ServerConfig.serverId + " " + platformId + " " + data.roleId + " " + data.nickname + " " + money + " " + serverSign + "|" + System.DateTime.Now.Ticks);
                break;
            case SDKPlatformType.FeiYue:
                Pay(ServerConfig.serverId + " " + data.roleId + " " + serverSign + " " + money * 100);
                break;
            case SDKPlatformType.QuXun:
                // Builds the order request for this case. loadServerComplete takes only the
                // returned orderId and passes it to Pay on its own, so the string given as the
                // first argument below is not used there.
                url = url + string.Format("quxun&getOrderId=1&sid={0}&subject={1}&param={2}&price={3}", openId, DataUtils.UrlEncode("元宝"), serverSign + "|" + System.DateTime.Now.Ticks, money * 100);
                GetOrderId((money * 100).ToString(), url);
                break;
            case SDKPlatformType.easou:
                Pay(money + " " + data.roleId + " " + serverSign + "|" + System.DateTime.Now.Ticks);
                break;
            case SDKPlatformType.mi:
                Pay(money + " " + data.moneyData.gold + " " + data.vipType + " " + data.lvl + " " + factionName + " " + data.nickname + " " + data.roleId + " " + ServerConfig.serverId + " " + serverSign);
                Print("小米支付参数=" + money + " " + data.moneyData.gold + " " + data.vipType + " " + data.lvl + " " + factionName + " " + data.nickname + " " + data.roleId + " " + ServerConfig.serverId + " " + serverSign);
                break;
            case SDKPlatformType.qihoo:
                Pay(money + " " + EXCHANGE_RATE + " " + itemName + " 207000010 灵域戮仙 " + data.nickname + " " + data.roleId + " " + serverSign);
                Print("360支付参数=" + money + " " + EXCHANGE_RATE + " " + itemName + " 207000010 灵域戮仙 " + data.nickname + " " + data.roleId + " " + serverSign);
                break;
            case SDKPlatformType.Vivo:
                // Goes through a server round trip, not a direct Pay. Token index 2 of this string
                // is money, and GetOrderFromPhp reads the amount from that position.
                GetOrderFromPhp("元宝 可购买游戏中道具 " + money + " " + data.vipType + " " + data.lvl + " " + factionName + " " + data.roleId + " " + data.nickname + " " + platformId);
                break;
            case SDKPlatformType.YY:
                Pay(stringAppend(" ", "207000010", goldNum, 0.1f, money, "元宝", ServerConfig.serverId, data.roleId, serverSign + "|" + System.DateTime.Now.Ticks));
                break;
            case SDKPlatformType.dayu:
                // Half the gold count, truncated: 61 gold gives (int)30.5 = 30. This case uses "|"
                // separators and puts the price in the product string as well.
                int price = (int)(0.5f * goldNum);
                Pay(ServerConfig.serverId + "|" + data.roleId + "|com.soldevex.evrevio." + price + "|" + price);
                break;
            case SDKPlatformType.JiuBang:
                // For a positive vipType, the level is vipType % 100 + 1, so 103 becomes 4; zero
                // or less becomes 0. UpdatePlayerInfo uses the same mapping.
                int vipLevel = data.vipType > 0 ? data.vipType % 100 + 1 : 0;
                Pay(data.moneyData.gold + " " + vipLevel + " 207000010 " + 0.1 + " " + goldNum + " " + serverSign);
                break;
        }
    }

    /// <summary>
    /// 初始化SDK，必须执行调用这个方法，否则后续方法无效
    /// </summary>
    private static void Init()
    {
        // Takes no argument because CallSDKInterface skips the parameter when it is null.
        CallSDKInterface("Init");
    }

    /// <summary>
    /// 打开登入窗口
    /// </summary>
    /// <param name='platform'>
    /// 指定登录的平台名字"yijie" ,不传参数登入非指定平台
    /// </param>
    public static void Login(string platform = null)
    {
        // A null platform calls the native Login with no arguments. A non-null one is passed as a
        // single string.
        CallSDKInterface("Login", platform);
    }

    /// <summary>
    /// 退出登录，退出该账户在游戏里显示的账户信息
    /// </summary>
    public static void LoginOut()
    {
        CallSDKInterface("LoginOut");
    }

    /// <summary>
    /// 打开应用中心,应用宝 360只用这个方法
    /// </summary>
    public static void ShowCenter()
    {
        CallSDKInterface("ShowCenter");
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void Exit()
    {
        // Opens the exit tips popup only when it is not already open, next-day gifts are pending,
        // and the loaded scene is "test". In every other case it asks the native side to exit.
        if (ExitTipsPopup.instance == null && LoginGiftDataCenter.HasNextDayGifts() && Application.loadedLevelName == "test")
        {
            ExitTipsPopup.getInstance().show();
        }
        else
        {
            CallSDKInterface("Exit");
        }
    }

    /// <summary>
    /// 屏蔽推送
    /// </summary>
    /// <param name='isShield'>
    /// 当为true时，屏蔽推送.
    /// 当为false时，开启推送.
    /// </param>
    public static void ShieldPush(bool isShield)
    {

        // bool.ToString gives "True" or "False" with a capital letter, so the native side receives
        // those exact strings.
        CallSDKInterface("ShieldPush", isShield.ToString());

    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name='param'>
    /// 支付量
    /// </param>
    private static void Pay(string param)
    {

        CallSDKInterface("Pay", param);

    }



    /// <summary>
    /// 弹出提示框
    /// </summary>
    /// <param name='param'>
    /// 提示框的内容
    /// </param>
    public static void PopupDialog(string title, string content)
    {
        CallSDKInterface("PopupDialog", title + " " + content);
    }

    /// <summary>
    /// Debounce counter for Update: 0 means a key press is accepted, and any positive value counts
    /// frames until the next press is allowed.
    /// </summary>
    private int count = 0;
    public string message = "";

    /// <summary>
    /// After an Escape or Home press, the counter rises by one each frame until it passes
    /// EXCHANGE_RATE. A press sets it to 1, and it returns to 0 on the frame it would reach 11, so
    /// about ten frames ignore keys and repeated presses don't call Exit again and again.
    /// </summary>
    private void Update()
    {
        if (this.count > 0)
        {
            this.count++;
            if (this.count > EXCHANGE_RATE)
            {
                this.count = 0;
            }
        }
        else if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)) && this.count == 0)
        {
            this.count++;
            Exit();
        }
    }

    int money;

    /// <summary>
    /// OnMessage 消息之间用空格隔开
    /// </summary>
    /// <param name="msg">
    /// A <see cref="System.String"/>
    /// </param>
    public void OnMessage(string msg)
    {
        //接受回调消息
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        // Messages are handed on whole, still space-separated; SDKMessageHandle does the parsing.
        SDKMessageHandle.HandleMessage(msg);

        Print(msg);
    }

    /// <summary>
    /// The body is empty, so every Print call in this class produces no output.
    /// </summary>
    public static void Print(string msg)
    {
    }

    /// <summary>
    /// /服务器请求进入
    /// </summary>
    public static void ServerLogin()
    {
    }


    /// <summary>
    /// 上报玩家信息
    /// </summary>
    public static void UpdatePlayerInfo()
    {
        // Takes its data from PlayerData, while Pay reads RolePlayer's roleData.
        RoleData data = PlayerData.getInstance().data;

        string playerInfo = null;

        //判断帮派名
        string nickname = data.nickname;
        string factionName = data.factionVo.name;
        // A nickname equal to localized text "19" is replaced with the localized text "105310",
        // which is also the fallback for an empty faction name.
        if (nickname.Equals(LanUtil.getValue("19")))
            nickname = LanUtil.getValue("105310");
        if (string.IsNullOrEmpty(factionName))
            factionName = LanUtil.getValue("105310");

        //平台Id
        string platformId = "";
        // Same platform id as in Pay: the first two server-name tokens joined by "-", or the whole
        // name.
        if (ServerConfig.serverName.Split(' ').Length > 1)
        {
            platformId = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        }
        else
        {
            platformId = ServerConfig.serverName;
        }

        // In scene 60100 the level is reported as 1, whatever data.lvl holds.
        int roleLevel = data.sceneId == 60100 ? 1 : data.lvl;

        /**
         平台上报提交的参数分两种，String类型用|或者（空格）分隔，json方式直接传json
         参数顺序  角色Id   角色名（昵称）    角色等级   服务器Id   游戏币余额   vip等级     帮派名称
         **/
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:

                playerInfo = data.roleId + " " + nickname + " " + roleLevel + " " + ServerConfig.serverId
                            + " " + platformId + " " + data.moneyData.gold + " " + data.vipType + " "
                            + factionName;

                break;
            case SDKPlatformType.uc:

                playerInfo = data.roleId + " " + nickname + " "
                            + roleLevel + " " + ServerConfig.serverId + " " + platformId;

                break;
            case SDKPlatformType.TanWan:
            case SDKPlatformType.TanWanDW:
            case SDKPlatformType.TanWanMS:
            case SDKPlatformType.TanWan51:
                playerInfo = ServerConfig.serverId.ToString();
                break;
            case SDKPlatformType.OPPO:
                playerInfo = ServerConfig.serverId + " " + nickname + " " + roleLevel;
                break;
            case SDKPlatformType.syg:
                playerInfo = ServerConfig.serverId + " " + platformId + " " + nickname + " " + roleLevel;
                break;
            case SDKPlatformType.ljapp:
                playerInfo = enterType + " " + data.roleId + " " + nickname + " " + roleLevel + " " + ServerConfig.serverId + " " + platformId + " " + data.moneyData.gold + " " + data.vipType.ToString() + " " + factionName;

                //重写第一次进入游戏
                if (enterType == "enterServer")
                {
                    // Switching the tag before recursing makes the inner call send the
                    // "createRole" report and return; the outer call then sends its "enterServer"
                    // string. So the first call sends two reports, createRole first, and later
                    // calls send only createRole.
                    enterType = "createRole";
                    UpdatePlayerInfo();
                }
                break;
            case SDKPlatformType.CyQQ:
            case SDKPlatformType.XyzzQQ:
            case SDKPlatformType.LxQQ:
            case SDKPlatformType.QQ:
            case SDKPlatformType.LsyQQ:
                playerInfo = ServerConfig.serverId + " " + nickname + " " + roleLevel;
                break;
            case SDKPlatformType.JjEfun:
            case SDKPlatformType.EFun:
                playerInfo = nickname + " " + roleLevel + " " + ServerConfig.serverId + " " + platformId + " " + data.roleId;
                break;
            case SDKPlatformType.ZSY:
                playerInfo = data.roleId + " " + platformId + " " + roleLevel;
                break;
            case SDKPlatformType.Quick:
                playerInfo = enterType + " " + ServerConfig.serverId + " " + platformId + " " + nickname + " " + data.roleId + " " + roleLevel + " " + data.vipType + " " + data.moneyData.gold + " " + factionName;
                // For this one market the Quick path sends the role through the native CreateRole
                // instead of a second recursive report. The flag is cleared, so it fires once for
                // each time IsCreateRole is set.
                if (ServerConfig.market == 2660001 && IsCreateRole)
                {
                    CallSDKInterface("CreateRole", playerInfo);
                    IsCreateRole = false;
                }

                // Same two-report pattern as the case above, for every market except 2660001.
                if (enterType == "enterServer" && ServerConfig.market != 2660001)
                {
                    enterType = "createRole";
                    UpdatePlayerInfo();
                }
                break;
            case SDKPlatformType.shenqi:
                playerInfo = ServerConfig.serverId + " " + ServerConfig.serverId + " " + data.roleId + " " + data.nickname;
                break;
            case SDKPlatformType.WeiUU:
                playerInfo = data.roleId + " " + roleLevel + " " + nickname + " " + ServerConfig.serverId + " " + platformId + " " + data.vipType + " " + data.moneyData.gold;
                break;
            case SDKPlatformType.huawei:
                playerInfo = roleLevel + " " + nickname + " " + ServerConfig.serverId + " " + factionName;
                break;
            case SDKPlatformType.Vivo:
                playerInfo = data.roleId + " " + roleLevel + " " + ServerConfig.serverId + " " + nickname;
                break;
            case SDKPlatformType.yyw:
                playerInfo = data.roleId + " " + data.nickname + " " + roleLevel + " " + ServerConfig.serverId + " " + ServerConfig.serverName;
                break;
            case SDKPlatformType.junhai:
                // Comma-separated, and this case reports data.lvl, not roleLevel, so the
                // scene-60100 override does not apply here.
                int vipLevel = data.vipType > 0 ? data.vipType % 100 + 1 : 0;
                string league_name = (data.league_name == null)?"unknown":data.league_name;
                playerInfo = ServerConfig.serverId + "," + ServerConfig.serverName + "," + data.roleId + "," + data.nickname + "," + data.lvl + "," + vipLevel + "," + data.moneyData.gold + "," + league_name;
                break;
            case SDKPlatformType.QuXun:
            case SDKPlatformType.easou:
            case SDKPlatformType.qihoo:
                // These platforms report nothing. Returning skips the final send, and platforms
                // with no case leave playerInfo null, which also skips it.
                return;
            case SDKPlatformType.zhidian:
                playerInfo = stringAppend(",", data.roleId, roleLevel, data.nickname, ServerConfig.serverId, ServerConfig.serverName);
                break;
            case SDKPlatformType.JiuBang:
                string vip = data.vipType > 0 ? (data.vipType % 100 + 1).ToString() : "0";
                playerInfo = nickname + "&" + roleLevel + "&" + ServerConfig.serverId + "&" + ServerConfig.serverName + "&" + data.moneyData.gold + "&" + vip + "&" + data.league_name;
                break;
        }

        // playerInfo stays null only for platforms with no case above, so those send nothing.
        if (playerInfo != null)
        {

            Print(playerInfo);

            CallSDKInterface("UpdatePlayerInfo", playerInfo);
        }
    }

    /// <summary>
    /// 等级更新
    /// </summary>
    /// <param name="level">
    /// A <see cref="System.Int"/>
    /// </param>
    public static void UpdateLevel(int level)
    {
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
            case SDKPlatformType.uc:
            case SDKPlatformType.ZSY:
            case SDKPlatformType.shenqi:
            case SDKPlatformType.WeiUU:
            case SDKPlatformType.JjEfun:
            case SDKPlatformType.Quick:
            case SDKPlatformType.EFun:
            case SDKPlatformType.ljapp:
            case SDKPlatformType.syg:
            case SDKPlatformType.junhai:
            case SDKPlatformType.Vivo:
            case SDKPlatformType.JiuBang:
                // The level goes through as a boxed int, not a string, so the native method
                // receives an integer argument. Platforms not listed get no level update.
                CallSDKInterface("UpdateLevel", level);
                break;
        }
    }

    /// <summary>
    /// Prefers the first line of server.data, written by writeServerSignToLog, over
    /// ServerConfig.sign. A missing file, an empty first line or a read exception all fall back to
    /// ServerConfig.sign.
    /// </summary>
    string serverSign
    {
        get
        {
            // Recomputed on every read, so it doesn't depend on another method having set the path
            // first.
            serverLogPath = Application.persistentDataPath + "/server.data";
            if (System.IO.File.Exists(serverLogPath))
            {
                try
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(serverLogPath))
                    {
                        // ReadLine removes the line ending that WriteLine added, so the value
                        // matches what was stored.
                        string serverSign = reader.ReadLine();
                        if (string.IsNullOrEmpty(serverSign))
                            return ServerConfig.sign;
                        return serverSign;
                    }
                }
                catch (Exception)
                {
                    return ServerConfig.sign;
                }

            }

            return ServerConfig.sign;
        }
    }

    public void SendMsgToPhp(string msg)
    {
        // msg is expected to be a URL that already has a query string, because the added
        // parameters start with "&".
        yybUrl = msg + "&serverFlag=" + serverSign + "&market=" + ServerConfig.market;

        AssemblyCSharp.LoadManager.getInstance().LoadJson(yybUrl, SendComplete);
    }

    void SendComplete(LoadParam param)
    {
        Print(param.text);

        // The sign file is removed after the request completes, whatever the response text is, so
        // the next SendMsgToPhp uses ServerConfig.sign unless a pay path writes the file again.
        RemoveServerLog();
    }

    public static void writeServerSignToLog()
    {
        // The file holds a single line. Opening with append set to false replaces any earlier
        // sign.
        serverLogPath = Application.persistentDataPath + "/server.data";
        string serverSigns = ServerConfig.sign;
        using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(serverLogPath, false, System.Text.Encoding.UTF8))
        {
            streamWriter.WriteLine(serverSigns);
        }
    }

    public static void RemoveServerLog()
    {
        serverLogPath = Application.persistentDataPath + "/server.data";
        // Checking that the file exists first keeps this a no-op when no sign was stored.
        if (System.IO.File.Exists(serverLogPath))
        {
            System.IO.File.Delete(serverLogPath);
        }
    }

    public static void GetChannelID()
    {
        CallSDKInterface("GetChannelID");
    }

    public void OnMove(string direction)
    {
        // Input is ignored while MoveUtil.canMove is false, so the joystick position keeps its
        // last value.
        if (MoveUtil.canMove())
        {
            // Expects "x y" as two floats separated by a space, for example "0.5 -1". Fewer than
            // two tokens, or a token that is not a number, throws.
            string[] values = direction.Split(' ');
            Joystick.position.x = float.Parse(values[0]);
            Joystick.position.y = float.Parse(values[1]);
        }
    }

    public void OnPress(string attackType)
    {
        Print("新游按键事件:" + attackType);

        // Key codes map to UI actions: 0 clicks the open NPC dialog, 5 toggles the exp panel, 6
        // sends change_monster, 7 does nothing and 8 clicks the task cell. A code that is not an
        // integer makes int.Parse throw; other integers are ignored.
        switch (int.Parse(attackType))
        {
            case 0:
                if (NpcTalkPopup.instance != null)
                {
                    NpcTalkPopup.instance.Click(null);
                }
                break;
            case 5:
                // The bottom bar is set opposite to the exp panel: hidden when the panel is shown
                // and shown when it is hidden.
                if (MainPanel.isShowIconState)
                {
                    if (ExpPanel.isShow)
                    {
                        AppFacade.getInstance().SendNotification("hideExpPanel");
                        AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
                    }
                    else
                    {
                        AppFacade.getInstance().SendNotification("showExpPanel", 10);
                        AppFacade.getInstance().SendNotification("hideOrShowBottom", false);
                    }
                }
                break;
            case 6:
                AppFacade.getInstance().SendNotification("change_monster");
                break;
            case 7:
                break;
            case 8:
                if (TaskCell.Instance != null)
                    TaskCell.Instance.onClick(null);
                break;
        }

    }

    /// <summary>
    /// Unlike the Quick path's "CreateRole", this calls the native method "createRole" with a
    /// lowercase c. Java method lookup is case-sensitive, so these are two different native
    /// methods.
    /// </summary>
    internal static void createRole()
    {
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.QuXun:
            case SDKPlatformType.easou:
                return;
            case SDKPlatformType.yyw:
            case SDKPlatformType.zhidian:
            case SDKPlatformType.junhai:
            case SDKPlatformType.JiuBang:
                // Markets in yywDontCreateRole skip the call, even for the four platforms listed
                // above.
                if (yywDontCreateRole.Contains(ServerConfig.market))
                    return;
                // Sent without a parameter. Platforms with no case here get no createRole call.
                CallSDKInterface("createRole");
                break;
        }
    }

    internal static void TurnToAppStore()
    {
    }

    /// <summary>
    /// Each call looks up UnityPlayer.currentActivity, so it works only on Android, and the using
    /// blocks dispose of both Java references after every call.
    /// </summary>
    private static void CallSDKInterface(string methodName, object param = null)
    {
        // 构建Android平台的工具类
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // 构建游戏Activity主体
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // A null param selects the overload with no arguments. Otherwise the object (a
                // string or a boxed int) is passed as the single argument.
                if (param == null)
                    jo.Call(methodName);
                else
                    jo.Call(methodName, param);
            }
        }
    }

    public void CheckYYBLogin(string check)
    {
        // The incoming string is passed to Login as the platform name, but only for markets in
        // YYBLoginMarket.
        if (IsYYBLogin)
            Login(check);
    }

    public void CheckLoginOut(string check)
    {
        if (IsNeedLoginOut)
            LoginOut();
    }


    public void CheckShowCenter(string check)
    {
        if (IsNeedShowCenter)
            ShowCenter();
    }

    private void GetOrderFromPhp(string text)
    {
        // userID must contain "_": the account is the text after the first underscore, so
        // "abc_123" gives "123". Without an underscore, index 1 does not exist and this throws.
        string account = ServerConfig.userID.Split('_')[1];
        // The amount is token 2 of text, which Pay builds as money. The full text goes along as
        // customParam so loadServerComplete can add it after the order number and access key.
        LoadManager.getInstance().LoadJson("http://" + ServerConfig.center_server + string.Format("/jalsalor/api/pay_callback.php?r=vivo&type=PUSH&money={0}&ext={1}|{2}|{3}", text.Split(' ')[2], ServerConfig.sign, ServerConfig.market, account), loadServerComplete, text, loadServerError);
    }


    private void GetOrderId(string str, string url)
    {
        RoleData roleData = RolePlayer.getInstance().roleData;

        // Role name and server name are URL-encoded because they can contain spaces or non-ASCII
        // characters; the ids are appended as they are.
        url = url + string.Format("&roleID={0}&roleName={1}&serverID={2}&serverName={3}", roleData.roleId, DataUtils.UrlEncode(roleData.nickname), ServerConfig.serverId, DataUtils.UrlEncode(ServerConfig.serverName));

        LoadManager.getInstance().LoadJson(url, loadServerComplete, str, loadServerError);
    }

    void loadServerComplete(LoadParam param)
    {
        string str = "";

        // Json.Deserialize returns a tree of dictionaries and lists. The cast gives null when the
        // top level is not a JSON object.
        Dictionary<string, object> dic = Json.Deserialize(param.text) as Dictionary<string, object>;
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.Vivo:

                Print(param.text);

                var order = JsonUtil.getString(dic, "orderNumber");

                var accessKey = JsonUtil.getString(dic, "accessKey");

                var ext = param.customParam as string;

                // The native Pay receives the order number, then the access key, then the whole
                // original argument string, all separated by spaces.
                str = order + " " + accessKey + " " + ext;

                break;
            case SDKPlatformType.WeiUU:

                string state = JsonUtil.getString(dic, "state");
                Print("state=" + state);
                // Only state "1" continues. Any other state returns without calling the native
                // Pay, so the purchase stops here.
                if (state == "1")
                {
                    string orderID = JsonUtil.getString(dic, "data.orderID");
                    str = param.customParam.ToString() + " " + orderID;
                }
                else
                    return;

                break;
            case SDKPlatformType.QuXun:
                str = JsonUtil.getString(dic, "orderId");
                // An empty orderId also stops the purchase. The id on its own is what gets passed
                // to Pay.
                if (string.IsNullOrEmpty(str))
                    return;


                break;
        }
        Print(str);
        // Reached after any branch that didn't return. Platforms without a case here would send an
        // empty string.
        CallSDKInterface("Pay", str);
    }

    void loadServerError(LoadRequest error)
    {

    }

    public static void copyToClipboard(string text)
    {
        CallSDKInterface("setClipboard", text);
    }

    /// <summary>
    /// Joins the arguments in order with _char between them: stringAppend(",", a, b, c) gives
    /// "a,b,c". Each item is turned into text with ToString.
    /// </summary>
    private static string stringAppend(string _char, params object[] textArr)
    {
        string result = "";
        // Every item except the last is followed by the separator; the last one is added after the
        // loop without a separator.
        for (int i = 0; i < textArr.Length - 1; i++)
        {
            result = LanUtil.StringProfile(new string[] { result, textArr[i].ToString(), _char });
        }
        // With an empty argument list this indexes -1 and throws, so callers always pass at least
        // one item. A null item would throw on ToString.
        result = LanUtil.StringProfile(new string[] { result, textArr[textArr.Length - 1].ToString() });
        return result;
    }

}
