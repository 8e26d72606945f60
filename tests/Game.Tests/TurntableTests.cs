/*
 * Tests the lucky-wheel feature: wheel data, the wheel panel, the spinning wheel and its lamps.
 * The constructor resets the static wheel state, enters a master with grade 20, 1000 gold and
 * three 6001 stones, and pushes a three-wheel update from the fake server. Push sends a message
 * and then runs frames until a condition shows the client has taken it, so each assert sees the
 * handled state. The tests click panel buttons or call ClickRun and then check toasts, labels,
 * sent frames and MasterData.Status.
 */
using System;
using System.Linq;
using System.Reflection;
using Servers;
using UnityEngine;
using Xunit;

public class TurntableTests : TestSetup
{
    UILabel m_townChat;

    /// <summary>
    /// Only the activity and item message handlers are registered for these tests.
    /// </summary>
    public TurntableTests() : base(typeof(ActivitiesNetMsg), typeof(ItemNetMsg))
    {
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
        Toast.ClearQueue();
        // Clears the panel's private static field by reflection, so a tier chosen in another test
        // cannot carry into this one; test two expects the panel to open on silver.
        typeof(TurntablePanel).GetField("m_oldTurntable", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The wheels another test left would answer the wait below before this test's update is taken.
        typeof(TurntableData).GetField("m_turntableList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new XMap<int, object>());
        VIPData.SetVIPInfo(0, 0);
        // The town chat label is where a broadcast line lands once it is shown in town.
        m_townChat = GameObject.Find("TownChat").GetComponent<TownChat>().m_lbChat;

        Enter(m_Server, new CMD_G_MasterData { dwUserID = 77, iGrade = 20, iGold = 1000 });
        // Three lucky stones in the package.
        Items(m_Server, 1, 6001, 3);
        // Normal: all 3 spins used; silver: none used; gold: closed.
        Push(CMD_GAME.SUB_G_TURNTABLE_UPDATE, Converter.Structs2Bytes(new[] { Wheel(1, 1, 3), Wheel(2, 1, 0), Wheel(3, 0, 0) }),
            () => TurntableData.FindTurnTableByType(3) != null && TurntableData.FindTurnTableByType(2).GetLeftTime() == 2);
    }

    public override void Dispose()
    {
        base.Dispose();
        // A draw sets the status to STAT_TURNTABLE, so it is put back to town for the next test.
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
    }

    // Rewards alternate 10·(i+1) gold and item 5201 x 10·(i+1).
    static CMD_G_TurntableInfo Wheel(int id, int open, int used)
    {
        // Eight rewards: even slots are gold (type 1, id 1) and odd slots are item 5201, each
        // 10·(i+1). For example slot 3 is 5201 x40 and slot 5 is 5201 x60.
        CMD_G_TurntableInfo info = new CMD_G_TurntableInfo();
        info.iTurntableID = id;
        info.iOpen = open;
        info.iCount = used;
        for (int i = 0; i < 8; i++)
        {
            info.reward[i] = new G_NomalValue { iType = i % 2 + 1, iID = i % 2 == 0 ? 1 : 5201, iCount = 10 * (i + 1) };
        }
        return info;
    }

    void Push(CMD_GAME sub, byte[] data, Func<bool> taken)
    {
        // Every wheel message goes out under MAIN_G_ACTIVE_EVENT_CITY, with the sub-command naming
        // the kind.
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)sub, data);
        RunUntil(taken);
    }

    static CMD_G_TurntableBroadcast Win(string name, int type, int id, int count)
    {
        // The nickname is packed into a 32-character field.
        return new CMD_G_TurntableBroadcast { cNickName = Text(name, 32), reward = new G_NomalValue { iType = type, iID = id, iCount = count } };
    }

    TurntablePanel Open()
    {
        TurntablePanel.Create();
        // Three frames let the panel build its slots and labels before the test reads them.
        Host.RunFrames(3);
        return (TurntablePanel)MasterWnd.Wnd;
    }

    [Fact]
    public void WheelsKeepSpinsCostsPrizeAndTheBroadcast()
    {
        TurntableData silver = TurntableData.FindTurnTableByType(2);
        // The first wheel with spins left is the active one.
        Assert.Same(silver, TurntableData.FindActiveTurnTable());
        TurntableData normal = TurntableData.FindTurnTableByType(1);
        Assert.Equal(0, normal.GetLeftTime());
        // The 4th draw: -100 base, -50 for each earlier draw.
        Assert.Equal(-250, normal.GetGoldCost());
        // The silver wheel's diamond cost reads -1.
        Assert.Equal(-1, silver.GetDiamondCost());
        Assert.False(TurntableData.FindTurnTableByType(3).GetActiveStatus());

        // A VIP's extra spins count too.
        VIPData.SetVIPInfo(1, 3600);
        // One VIP grade adds one spin to the normal wheel, so 3 used leaves 1.
        Assert.Equal(1, normal.GetLeftTime());
        VIPData.SetVIPInfo(0, 0);

        // An update reaches the wheel already known.
        Push(CMD_GAME.SUB_G_TURNTABLE_UPDATE, Converter.Structs2Bytes(new[] { Wheel(2, 1, 1) }), () => silver.GetLeftTime() == 1);
        Assert.Same(silver, TurntableData.FindTurnTableByType(2));
        // After ReduseTime(5) the wheel has no spins left and reports slot 5's reward, 10·6 = 60.
        silver.ReduseTime(5);
        Assert.Equal(0, silver.GetLeftTime());
        Assert.Equal(60, silver.GetReward().iCount);

        Push(CMD_GAME.SUB_G_TURNTABLE_BROADCAST, Converter.Struct2Bytes(Win("Bob", 2, 5201, 4)), () => !string.IsNullOrEmpty(m_townChat.text));
        Assert.Equal("[fc7f00]Bob[-]通过[fc7f00]转盘[-][fee9a8]幸运地获得[-][ff20dc]幸运草x4[-]", m_townChat.text);
        // The shown chat line plus a newline ends the ticker text.
        Assert.EndsWith(m_townChat.text + "\n", TurntableData.GetBroadcast());

        // The ticker stays near 10240 characters, dropping its oldest line each time it grows over.
        string first = TurntableData.AddBroadcast(Win("Ann", 1, 1, 1));
        string line = null;
        for (int i = 0; i < 400; i++)
        {
            // Each call returns the line it added; type 1 id 2 is shown as diamonds, as the last
            // assert reads.
            line = TurntableData.AddBroadcast(Win("Cy", 1, 2, 5));
        }
        // Trimming happens only after the ticker passes 10240, so the length can sit up to one
        // line above or below it.
        Assert.InRange(TurntableData.GetBroadcast().Length, 10240 - line.Length, 10240 + line.Length);
        Assert.DoesNotContain(first, TurntableData.GetBroadcast());
        Assert.EndsWith("钻石x5[-]\n", TurntableData.GetBroadcast());
    }

    [Fact]
    public void PanelShowsTheActiveWheelAndSwitchesTiers()
    {
        TurntablePanel panel = Open();
        // The panel opens on the active wheel, silver, with 2 spins left and a cost of one stone.
        Assert.Equal("txt_zuoyue", panel.m_spSelectName.spriteName);
        Assert.Equal("今日剩余次数：2", panel.m_lbTime.text);
        Assert.Equal("抽奖需要：幸运石x1", panel.m_lbCost.text);
        Assert.False(panel.m_openTip.activeSelf);
        // Slot 0 holds gold, shown as a ResSlot; slot 3 holds item 5201, shown as an Item with
        // count 40.
        Assert.NotNull(panel.m_propList[0].GetComponentInChildren<ResSlot>());
        Assert.Equal("40", panel.m_propList[3].GetComponentInChildren<Item>().lbCount.text);
        MarkControl mark = panel.GetComponent<MarkControl>();
        Assert.Equal(panel.m_btSilver.transform.localPosition.x, mark.mark.transform.localPosition.x);

        UICamera.Click(panel.m_btNomal);
        Assert.Equal("txt_youxiu", panel.m_spSelectName.spriteName);
        // No spins left and no VIP: the VIP grade that gives more.
        Assert.Equal("VIP1可获得额外次数：1", panel.m_lbTime.text);
        // The normal wheel's cost is 250 gold: 100 base plus 50 for each of the three earlier
        // draws.
        Assert.Equal("抽奖需要：250金币", panel.m_lbCost.text);

        UICamera.Click(panel.m_btGold);
        Assert.Equal("txt_shishi", panel.m_spSelectName.spriteName);
        // The gold wheel is closed, so its tip is shown.
        Assert.True(panel.m_openTip.activeSelf);
    }

    [Fact]
    public void ClickRunRefusesWithItsToasts()
    {
        TurntablePanel panel = Open();
        UICamera.Click(panel.m_btGold);
        // Each ClickRun meets one refusal in turn: gold closed, then grade 20 under the 30 needed,
        // then normal with no spins, then 99 gold under the 100 a first draw costs, then silver
        // with no stones.
        panel.ClickRun();
        Push(CMD_GAME.SUB_G_TURNTABLE_UPDATE, Converter.Structs2Bytes(new[] { Wheel(3, 1, 0) }), () => TurntableData.FindTurnTableByType(3).GetActiveStatus());
        panel.ClickRun();
        UICamera.Click(panel.m_btNomal);
        panel.ClickRun();
        Push(CMD_GAME.SUB_G_TURNTABLE_UPDATE, Converter.Structs2Bytes(new[] { Wheel(1, 1, 0) }), () => TurntableData.FindTurnTableByType(1).GetLeftTime() == 3);
        Master(m_Server, new CMD_G_MasterData { dwUserID = 77, iGrade = 20, iGold = 99 });
        panel.ClickRun();
        UICamera.Click(panel.m_btSilver);
        Items(m_Server, 1, 6001, 0);
        panel.ClickRun();
        Assert.Equal(new[] { "敬请期待~~", "需要领主等级 [ff0000]30级开启！", "您的次数已用完！", "您的金币不足！", "请到商城购买幸运袋子获得幸运石" }, Toasts());
        // No refusal sends a draw to the server.
        Assert.Empty(m_Server.Received);
    }

    [Fact]
    public void ADrawSpinsToThePrizeTheServerNames()
    {
        TurntablePanel panel = Open();
        // A press on the broadcast text holds the wheel.
        GameObject drag = panel.m_lbBroadcase.transform.parent.gameObject;
        UICamera.Notify(drag, "OnPress", true);
        // Frames run while the press is held; the press alone sends nothing, and the draw goes out
        // on release.
        Host.SetInput(Vector3.zero, false, 1f);
        Host.RunFrames(2);
        Assert.Empty(m_Server.Received);
        UICamera.Notify(drag, "OnPress", false);
        Host.SetInput(Vector3.zero, false, 1f);
        Host.RunFrame();
        Frame draw = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_TURNTABLE_DRAW);
        // The int at offset 4 of the draw payload is the wheel id, 2 for silver.
        Assert.Equal(2, BitConverter.ToInt32(draw.Payload, 4));
        Assert.Equal(MasterData.MasterStatus.STAT_TURNTABLE, MasterData.Status);
        // A tier picked while the draw is pending keeps the drawn tier.
        UICamera.Click(panel.m_btGold);
        Assert.Equal("txt_zuoyue", panel.m_spSelectName.spriteName);

        // Both go out together, so that the spin has not ended by the time the broadcast is taken.
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_TURNTABLE_REWARD, Converter.Struct2Bytes(new CMD_G_TurntableReward { iTurntableID = 2, iRewardIndex = 3 }));
        Push(CMD_GAME.SUB_G_TURNTABLE_BROADCAST, Converter.Struct2Bytes(Win("Me", 2, 5201, 40)),
            () => panel.m_turntable.IsRuning() && TurntableData.GetBroadcast().Contains("Me"));
        // The town's chat line waits for the spin's end.
        Assert.True(string.IsNullOrEmpty(m_townChat.text));
        // The loop is capped at 3000 frames so a wheel that never stops fails the test instead of
        // hanging it.
        for (int i = 0; i < 3000 && panel.m_turntable.IsRuning(); i++)
        {
            Host.RunFrame();
        }
        Assert.False(panel.m_turntable.IsRuning());
        float z = panel.m_turntable.m_target.localRotation.eulerAngles.z;
        // The wheel stops in slot 3's band; the lamp test's slot 2 band lies 45° lower.
        Assert.InRange(z, 124f, 158f);
        // When the spin ends the prize toast shows, the chat line moves to town, and the panel
        // ticker is refreshed.
        Assert.Equal(new[] { "获得幸运草 x40" }, Toasts());
        Assert.Contains("Me", m_townChat.text);
        Assert.Equal(TurntableData.GetBroadcast(), panel.m_lbBroadcase.text);
        Assert.Equal("今日剩余次数：1", panel.m_lbTime.text);
        Assert.Equal(MasterData.MasterStatus.STAT_TOWN, MasterData.Status);
    }

    [Fact]
    public void ARefusedDrawFreesThePanel()
    {
        TurntablePanel panel = Open();
        panel.ClickRun();
        m_Server.WaitFor((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_TURNTABLE_DRAW);
        // A no-times answer gives its toast and puts the status back to town.
        Push(CMD_GAME.SUB_G_TURNTABLE_NO_TIMES, new byte[0], () => Toasts().Length > 0);
        Assert.Equal(new[] { "您的次数已用完！" }, Toasts());
        Assert.Equal(MasterData.MasterStatus.STAT_TOWN, MasterData.Status);
        Host.SetInput(Vector3.zero, false, -1f);
        // A second draw frame shows the panel takes input again; exactly two means nothing else
        // was sent.
        RunUntil(() => m_Server.Received.Length > 1);
        Assert.Equal(2, m_Server.Received.Length);
    }

    [Fact]
    public void LampsFlashAndTheWonLampPulses()
    {
        // The wheel is built by hand: a target to rotate and 16 lamps, two for each of the 8
        // slots.
        TurntableMain wheel = new GameObject("Wheel").AddComponent<TurntableMain>();
        wheel.m_target = new GameObject("Target").transform;
        wheel.m_spLights = new TurntableLight[16];
        for (int i = 0; i < 16; i++)
        {
            wheel.m_spLights[i] = new GameObject("Light" + i).AddComponent<TurntableLight>();
            wheel.m_spLights[i].m_spLight = wheel.m_spLights[i].gameObject.AddComponent<UISprite>();
        }
        // A prize outside the wheel is refused.
        wheel.StartRun(8, 300f);
        Assert.False(wheel.IsRuning());

        Host.RunFor(0.3f);
        // The lamps flash while the wheel is idle: lamp 4 shows one sprite at 0.3 s and a
        // different one 0.25 s later.
        Assert.Equal("win_huangcaideng2", wheel.m_spLights[4].m_spLight.spriteName);
        Host.RunFor(0.25f);
        Assert.Equal("win_hongcaideng2", wheel.m_spLights[4].m_spLight.spriteName);

        bool ended = false;
        // The callback passed to StartRun is invoked when the spin ends.
        wheel.StartRun(2, 300f, () => ended = true);
        for (int i = 0; i < 3000 && !ended; i++)
        {
            Host.RunFrame();
        }
        Assert.True(ended);
        Assert.InRange(wheel.m_target.localRotation.eulerAngles.z, 79f, 113f);
        string[] seen = new string[2];
        for (int i = 0; i < 2; i++)
        {
            Host.RunFor(0.25f);
            seen[i] = wheel.m_spLights[4].m_spLight.spriteName;
        }
        // After a stop on slot 2, lamp 4 switches between two sprites every 0.25 s; the samples
        // are sorted because which one comes first depends on the phase.
        Assert.Equal(new[] { "win_huangcaideng1", "win_huangcaideng2" }, seen.OrderBy(x => x).ToArray());
    }
}
