/*
 * Runs each Android channel's login, logout, pay and role report path against a fake Java side and
 * a local platform server. Channel sets the build's channel name, fits a ChannelSdk that records
 * every call and order, adds the platform pump and creates the SdkControl for that name. Login
 * answers arrive back through SdkControl, which sends the channel's login message to the platform
 * server and sets the account once the reply comes. Results are checked through the recorded Java
 * calls, the messages the platform received, the account and the toasts. The constructor and
 * Dispose reset the shared static state each case touches.
 */
using System;
using System.Linq;
using System.Threading;
using AndroidSdk;
using LitJson;
using Servers;
using UnityEngine;
using Xunit;

public class SdkTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the platform server take a free port, which the constructor passes to
    /// PlatformServer.Connect.
    /// </summary>
    readonly PlatformLoginServer m_Platform = new PlatformLoginServer(0);
    ChannelSdk m_Sdk;

    public SdkTests()
    {
        TestSetup.Roots();
        PlatformServer.Connect("127.0.0.1", m_Platform.Port);
    }

    public void Dispose()
    {
        // Every case assigns m_Sdk, through Channel or directly, so it is disposed here.
        Host.Reset();
        m_Sdk.Dispose();
        m_Platform.Dispose();
        // The channel name and player data are static and would otherwise leak into the next case.
        VersionDefine.sdkName = "";
        PlayerData.MyData = null;
    }

    /// <summary>The build's channel, its Java side with the player who logs in, and the platform pump.</summary>
    SdkControl Channel(string channel, long userId)
    {
        // The name must be set before SdkControl.Create, which picks the control type from it as
        // the Theory below checks.
        VersionDefine.sdkName = channel;
        // UserId 0 stands for a cancelled login, as the cancel cases use it.
        m_Sdk = new ChannelSdk(channel) { UserId = userId };
        new GameObject("Net").AddComponent<PlatformServer>();
        return SdkControl.Create();
    }

    static string Account()
    {
        // Waits for the platform's reply to set the account.
        TestSetup.RunUntil(() => SdkControl.Instance.account != null);
        return SdkControl.Instance.account;
    }

    static string Toast()
    {
        // Returns null when no toast appeared and throws when more than one did.
        return TestSetup.Toasts().SingleOrDefault();
    }

    [Theory]
    [InlineData("MI", typeof(MIControl), "mi_7", "小米登录")]
    [InlineData("QiHoo", typeof(QiHooControl), "qh_{0}", "360登录")]
    [InlineData("DownJoy", typeof(DownJoyControl), "dl_7", "当乐登录")]
    [InlineData("JiuYi", typeof(JiuYiControl), "91_7", "91登录")]
    [InlineData("DianJin", typeof(DianJinControl), "dj_7", "91登录")]
    [InlineData("Cooguo", typeof(CooguoControl), "cooguo_7", "谷果登录")]
    [InlineData("Pipaw", typeof(PipawControl), "pipaw_user7", null)]
    [InlineData("IFeng", typeof(IFengControl), "ifeng_{0}", null)]
    [InlineData("UC", typeof(CommonControl), "UC_7", null)]
    public void SdkLoginGivesThePlatformAccount(string channel, Type type, string account, string toast)
    {
        Assert.IsType(type, Channel(channel, 7));
        SdkControl.Login();
        // QiHoo and IFeng accounts include the SDK's token through the {0} slot; the others have
        // fixed text.
        Assert.Equal(string.Format(account, m_Sdk.Token), Account());
        Assert.Equal(SdkControl.Status.Game, SdkControl.Instance.SDKStat);
        Assert.Equal(toast, Toast());
        // 谷果 tells its Java side that the user is validated.
        Assert.Equal(channel == "Cooguo" ? "SetValidatedUser(1)" : "Login()", m_Sdk.Calls[m_Sdk.Calls.Count - 1]);
    }

    [Fact]
    public void SingleSdkLoginCarriesTheChannelSubChannelAndRawInfo()
    {
        Channel("UC", 7);
        m_Sdk.SubVandor = 5;
        SdkControl.Login();
        Assert.Equal("UC_7", Account());

        // Command 112 of main 20001 is the single-SDK login sent to the platform.
        byte[] payload = m_Platform.WaitFor(20001u, 112u).Payload;
        CMD_PS_sdkLogin login = Converter.Bytes2Struct<CMD_PS_sdkLogin>(payload);
        Assert.Equal("UC", login.cSdkName);
        Assert.Equal("UC", login.loginInfo.cSdkName);
        Assert.Equal(5, login.loginInfo.iSubVandor);
        // The raw login info ends with the user ID, so its last byte is "7".
        Assert.Equal("7", System.Text.Encoding.UTF8.GetString(payload, payload.Length - 1, 1));
        // The reply names no user, so the SDK's welcome stays.
        Assert.Equal("user7", SdkControl.Instance.strWelcome);

        // A longer reply is read as the extended one.
        CMD_PS_sdkReturnEx ex = new CMD_PS_sdkReturnEx { cAccount = "UC_8", cUserName = "阿龙" };
        // Command 113 carries the extended reply, which also replaces the welcome with the
        // returned user name.
        m_Platform.Send(20001u, 113u, Converter.Struct2Bytes(ex));
        TestSetup.RunUntil(() => SdkControl.Instance.account == "UC_8");
        Assert.Equal("阿龙", SdkControl.Instance.strWelcome);
    }

    [Theory]
    [InlineData("MI", "未处理错误代码：-12")]
    [InlineData("QiHoo", "从360登录界面返回。")]
    [InlineData("DownJoy", null)]
    [InlineData("JiuYi", null)]
    [InlineData("DianJin", null)]
    [InlineData("Cooguo", null)]
    [InlineData("Pipaw", null)]
    [InlineData("IFeng", null)]
    [InlineData("UC", null)]
    public void CancelledSdkLoginSendsNoPlatformLogin(string channel, string toast)
    {
        Channel(channel, 0);
        SdkControl.Login();
        // The wait and frames give a login message time to reach the platform before the empty
        // check.
        Thread.Sleep(100);
        Host.RunFrames(3);
        Assert.Empty(m_Platform.Received);
        Assert.Null(SdkControl.Instance.account);
        Assert.Equal(toast, Toast());
    }

    [Theory]
    [InlineData("MI", "{\"err\":\"-104\",\"uid\":\"0\",\"session\":\"\"}", "小米账号登出成功！")]
    [InlineData("DownJoy", "{\"errno\":-1,\"errorMsg\":\"SD卡不可写\"}", "SDK错误:SD卡不可写")]
    [InlineData("QiHoo", "{\"errno\":5,\"data\":{}}", "登录失败，错误码=5")]
    public void FailedSdkResultsShowTheirToast(string channel, string result, string toast)
    {
        Channel(channel, 7);
        // Calls the result handler by message with a raw JSON result, without going through Login
        // first.
        GameObject.Find("/SdkControl").SendMessage("OnLoginResult", result);
        Assert.Equal(toast, Toast());
        Assert.Empty(m_Platform.Received);
    }

    [Fact]
    public void UpdateSceneLoginGoesOnLoadingOnceAndIsReusedAtTheLoginScene()
    {
        // The launcher runs in the update scene, where the SDK's login result starts loading
        // again.
        Application.LoadLevel("UpdateScene");
        Host.RunFrame();
        VersionDefine.sdkName = "DianJin";
        m_Sdk = new ChannelSdk("DianJin") { UserId = 7 };
        GameObject launcher = new GameObject("GameLauncher");
        launcher.AddComponent<GameLauncher>();
        // The launcher must survive the later load of the Login scene for its login result to be
        // reused there.
        UnityEngine.Object.DontDestroyOnLoad(launcher);
        Host.RunFrame();
        // The SDK's result sent LuanchLoader again: the handlers are there once, no platform login yet.
        Assert.Single(launcher.GetComponentsInChildren<TitleNetMsg>());
        // Only one set of message handlers exists and Login was called on the Java side once.
        Assert.Equal(new[] { "Login()" }, m_Sdk.Calls);

        // Keeping the UI root lets the toasts and windows it holds carry over into the Login
        // scene.
        UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("/UI Root (2D)"));
        Application.LoadLevel("Login");
        Host.RunFrame();
        PlatformServer.Connect("127.0.0.1", m_Platform.Port);
        SdkControl.Login();
        Assert.Equal("dj_7", Account());
        // The second login reuses the earlier SDK result, so the Java side sees no further Login
        // call.
        Assert.Equal(new[] { "Login()" }, m_Sdk.Calls);
        CMD_PS_DJLogin login = Converter.Bytes2Struct<CMD_PS_DJLogin>(m_Platform.WaitFor(20001u, 100u).Payload);
        // The DianJin platform login (command 100) sends the SDK token as the session ID.
        Assert.Equal(m_Sdk.Token, login.cSessionId);
    }

    [Theory]
    [InlineData("UC", "Logout(),Exit(),ChangeAccount()", "UC_7")]
    [InlineData("DianJin", "Logout(),AppExit()", null)]
    [InlineData("JiuYi", "Logout(),AppExit()", null)]
    [InlineData("DownJoy", "Logout()", "dl_7")]
    [InlineData("QiHoo", "", null)]
    public void LogoutExitAndChangeAccountReachTheJavaSide(string channel, string calls, string accountAfter)
    {
        Channel(channel, 7);
        SdkControl.Login();
        Account();
        // Clearing the calls leaves only those made by logout, exit and switching accounts.
        m_Sdk.Calls.Clear();
        SdkControl.Logout();
        SdkControl.Exit();
        SdkControl.SwitchAccount();
        Assert.Equal(calls, string.Join(",", m_Sdk.Calls));
        Assert.Equal(accountAfter, SdkControl.Instance.account);
    }

    static void Player()
    {
        // The game server only supplies the entered master data and is disposed once the player is
        // in.
        using (GameServer game = new GameServer(0))
        {
            TestSetup.Connect(game);
            TestSetup.Enter(game, new CMD_G_MasterData { dwUserID = 42, cNickName = "阿龙", iGrade = 12, iDiamond = 50, iRegistTime = 1000 });
        }
        PlayerInfo.selectedServerName = "一区";
        // Server ID 3 and name 一区 appear in the pay and role report fields below.
        ValidateServer.mGameServer = new GameServerInfo { iSid = 3, cRoomName = "一区" };
    }

    [Fact]
    public void SingleSdkPayStartsAnOrderWithThePlayersFields()
    {
        Player();
        Channel("UC", 7);
        SdkControl.Pay(1, "A1", "x");
        // Product 99 starts no order, so only the first call adds one.
        SdkControl.Pay(99, "A2", "x");
        ChannelSdk.Order order = Assert.Single(m_Sdk.Orders);
        // Product 1 costs 6 RMB.
        Assert.Equal(6, order.Rmb);
        Assert.Equal("A1", order.OrderNo);
        JsonData ext = JsonMapper.ToObject(order.Params);
        Assert.Equal("42", (string)ext["uid"]);
        Assert.Equal("阿龙", (string)ext["role"]);
        Assert.Equal("3", (string)ext["server"]);
        Assert.Equal("x", (string)ext["params"]);
    }

    [Theory]
    [InlineData("DianJin", "{\"productName\":\"60+6钻石\"}")]
    [InlineData("Cooguo", "{\"serverID\":3,\"serverName\":\"一区\",\"roleID\":42,\"roleName\":\"阿龙\"}")]
    [InlineData("MI", "{\"money\":\"50\",\"vip\":\"vip0\",\"UserLV\":\"12\",\"Clan\":\"\",\"UserName\":\"阿龙\",\"UserID\":\"42\",\"server\":\"0\"}")]
    [InlineData("Pipaw", "{\"payer\":\"42\"}")]
    public void ChannelPayStartsAnOrderWithItsPayParams(string channel, string payParams)
    {
        Player();
        Channel(channel, 7);
        SdkControl.Pay(1, "A1", "x");
        // The call is Pay(product, price, order number, channel params, extra); DianJin leaves the
        // last slot empty.
        Assert.Equal("Pay(1,6,A1," + payParams + "," + (channel == "DianJin" ? "" : "x") + ")", Assert.Single(m_Sdk.Calls));
        Assert.Single(m_Sdk.Orders);
    }

    [Fact]
    public void AChargeEntryClickPaysTheGameServersOrderAndCreditsNothing()
    {
        Player();
        Channel("IFeng", 7);
        using (GameServer game = new GameServer(0))
        {
            TestSetup.Connect(game, typeof(VIPNetMsg));
            ChargeWnd.Create();
            Transform entry = GameObject.Find("WndCharge/m_grid/1").transform;
            Assert.Equal("￥6", entry.Find("lbPrice").GetComponent<UILabel>().text);
            Assert.Equal("60+6钻石", entry.Find("lbDiamond").GetComponent<UILabel>().text);
            UICamera.Click(entry.gameObject);
            // The click sends the entry's product ID 1 as the first int to command 14100.
            Assert.Equal(1, BitConverter.ToInt32(game.WaitFor(30400u, 14100u).Payload, 0));

            // The reply holds the product ID and the order number written into 64 bytes of text.
            game.Send(30400u, 14103u, BitConverter.GetBytes(1).Concat(TestSetup.Text("CP0001", 64)).ToArray());
            TestSetup.RunUntil(() => m_Sdk.Orders.Count > 0);
            Assert.Equal("Pay(1,6,CP0001,,)", Assert.Single(m_Sdk.Calls));
            // Diamonds stay at the entered 50, so starting a payment credits nothing on the
            // client.
            Assert.Equal(50, TownMain.GetMasterInfo().iDiamond);
        }
    }

    [Fact]
    public void RoleReportsCarryThePlayersFields()
    {
        Player();
        Channel("UC", 7);
        SdkControl.RoleUpgrade();
        SdkControl.SubmitLoginInfo();
        Assert.Equal(2, m_Sdk.Calls.Count);
        foreach (string call in m_Sdk.Calls)
        {
            // Each call carries its JSON between the first "(" and the closing ")".
            JsonData json = JsonMapper.ToObject(call.Substring(call.IndexOf('(') + 1).TrimEnd(')'));
            Assert.Equal("42", (string)json["uid"]);
            Assert.Equal("阿龙", (string)json["role"]);
            Assert.Equal("3", (string)json["serverid"]);
            Assert.Equal("12", (string)json["rolelevel"]);
            Assert.Equal("一区", (string)json["servername"]);
            Assert.Equal(1000, (int)json["roleCTime"]);
        }
        Assert.StartsWith("RoleUpgrade(", m_Sdk.Calls[0]);
        Assert.StartsWith("SubmitLoginInfo(", m_Sdk.Calls[1]);
    }
}
