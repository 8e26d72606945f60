using System;
using System.Collections.Generic;
using Servers;
using UnityEngine;
using Xunit;

public partial class ActivitiesTests : TestSetup
{
    /// <summary>
    /// Clears the static activity, VIP and player data, then enters with master data for user 77
    /// holding 100 diamonds. The reward request payload is later checked for that id, 77.
    /// </summary>
    public ActivitiesTests() : base(typeof(ActivitiesNetMsg), typeof(VIPNetMsg), typeof(MasterMessage))
    {
        ActivitiesData.Clear();
        VIPData.SetVIPInfo(0, 0);
        VIPData.SetGiftID(0);
        PlayerData.GlobalData = new PlayerData();
        Enter(m_Server, new CMD_G_MasterData { dwUserID = 77, iDiamond = 100 });
    }

    /// <summary>
    /// Clears the activity data again after the base teardown and drops MyData, so nothing a test
    /// loaded is seen by the next one.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        ActivitiesData.Clear();
        PlayerData.MyData = null;
    }

    /// <summary>
    /// The sort and reward ids both take the activity id. p1 is the goal that progress is measured
    /// against: for activity 102 it is 500, so a progress of 120 leaves 380.
    /// </summary>
    internal static G_ActiveEventData Def(int id, int type, float p1, float p2 = 0, string name = "", string d1 = "", string d2 = "")
    {
        return new G_ActiveEventData { iAEID = id, iType = type, iSortID = id, iRewardID = id, fProperty1 = p1, fProperty2 = p2,
            cName = Text(name, 64), cDescript1 = Text(d1, 256), cDescript2 = Text(d2, 256) };
    }

    /// <summary>
    /// timeStatus defaults to 1, which the open-status check reads as open. A value of 2 reads as
    /// waiting.
    /// </summary>
    internal static CMD_G_ActiveEventDataUpdate State(int id, int status, int quantity = 0, int timeStatus = 1, int time = 0)
    {
        return new CMD_G_ActiveEventDataUpdate { iActiveID = id, iActiveStatus = status, iActiveQuanity = quantity, iTimeStatus = timeStatus, iTime = time };
    }

    /// <summary>The server stand-in sends the records (on the activities' main unless another is named); frames run until done holds.</summary>
    void Send<T>(CMD_GAME sub, Func<bool> done, params T[] data) where T : struct
    {
        Send(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, sub, done, data);
    }

    void Send<T>(CMD_GAME main, CMD_GAME sub, Func<bool> done, params T[] data) where T : struct
    {
        // All the records travel in one message, so the client takes them as a single update.
        m_Server.Send((uint)main, (uint)sub, Converter.Structs2Bytes(data));
        RunUntil(done);
    }

    /// <summary>
    /// Returns the frame the client sent on the activities main with this sub. The tests read its
    /// payload as ints at offsets 0 and 4.
    /// </summary>
    Frame Request(CMD_GAME sub)
    {
        return m_Server.WaitFor((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)sub);
    }

    [Fact]
    public void ActivitiesDataKeepsTheServersActivitiesByIdAndType()
    {
        // Six definitions: goals of 100 and 500 for type 20, two of type 31, and one each of types
        // 40 and 22. rewardsEx counts one entry per definition.
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.Count == 6,
            Def(101, 20, 100), Def(102, 20, 500), Def(201, 31, 1), Def(202, 31, 1), Def(40, 40, 0), Def(22, 22, 0));
        // Activity 202 gets no state here, so GetByID does not find it until its own state is
        // sent. Activity 40 is waiting with time -1, and 22 is open with 100 in its time field.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(22) != null,
            State(101, 2, 100), State(102, 0, 120), State(201, 1), State(40, 0, 0, 2, -1), State(22, 1, 0, 1, 100));

        ActivitiesData chest = ActivitiesData.GetByID(102);
        Assert.Equal(120, chest.GetProgress());
        // Left times are the goal minus the progress: 500 - 120 = 380.
        Assert.Equal(380, chest.GetLeftTimes());
        List<object> chests = new List<object>();
        ActivitiesData.GetDataByType(20, chests);
        // These are the two type-20 activities, 101 and 102.
        Assert.Equal(2, chests.Count);
        // The first claimable one, else the first in progress.
        Assert.Same(chest, ActivitiesData.GetCurDataByType(20));
        Assert.Same(chest, ActivitiesData.GetCurChargeData(chests));

        // An update keeps the object and takes the new state.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => chest.GetCompeleteState() == 1, State(102, 1, 500));
        Assert.Same(chest, ActivitiesData.GetByID(102));
        Assert.Same(chest, ActivitiesData.GetCurDataByType(20));

        // A type that holds one activity drops the old one for the new.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(202) != null, State(202, 1));
        // Activity 201 is gone although no message named it; only the state of 202 was sent.
        Assert.Null(ActivitiesData.GetByID(201));
        Assert.Same(ActivitiesData.GetByID(202), ActivitiesData.GetFirstDataByType(31));

        // A delete carries only the activity id as an int, not a record.
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_DEL, Converter.Int2Bytes(101));
        RunUntil(() => ActivitiesData.GetByID(101) == null);
        Assert.Null(ActivitiesData.GetByID(101));
        // Type 20 still has activity 102.
        Assert.True(ActivitiesData.HasTypeActivity(20));

        // States that other systems give: the dragon balls and the daily wheel.
        Send(CMD_GAME.MAIN_G_DRAGON_BALL, CMD_GAME.SUB_G_DRAGONBALL, () => DragonBallData.myData.m_iBallCount == 3, new CMD_G_DragonBallInfo { iBallCount = 3 });
        Assert.Equal(1, ActivitiesData.GetByID(40).GetCompeleteState());
        // The type argument is spelled out because no records follow, so the message goes out with
        // an empty payload.
        Send<CMD_G_DragonBallInfo>(CMD_GAME.MAIN_G_DRAGON_BALL, CMD_GAME.SUB_G_DRAGONBALL_WISHING_SUC, () => DragonBallData.myData.WisingFinish());
        Assert.Equal(2, ActivitiesData.GetByID(40).GetCompeleteState());
        Send(CMD_GAME.MAIN_G_DRAGON_BALL, CMD_GAME.SUB_G_DRAGONBALL, () => !DragonBallData.myData.WisingFinish(), new CMD_G_DragonBallInfo { iBallCount = 3 });
        Assert.Equal(2, ActivitiesData.GetByID(22).GetCompeleteState());

        // Open, waiting or closed, with the seconds left counting down.
        Assert.Equal(ActivityStatusControl.E_Status.eWeit, ActivitiesData.GetByID(40).GetOpenStatus());
        Assert.Equal(ActivityStatusControl.E_Status.eOpen, ActivitiesData.GetByID(22).GetOpenStatus());
        long left = ActivitiesData.GetByID(22).GetStatusTime();
        Host.RunFor(3f);
        Assert.Equal(left - 3, ActivitiesData.GetByID(22).GetStatusTime());
    }

    [Fact]
    public void TheClanPvPActivityIsOpenWhileTheCrossServerStateSaysSo()
    {
        // There is one clan PvP activity, of type 38, with status 0. Before any cross-server
        // message arrives it reports state 2.
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.Count == 1, Def(38, 38, 0));
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(38) != null, State(38, 0));
        Assert.Equal(2, ActivitiesData.GetByID(38).GetCompeleteState());
        // The open state maps to 1 and the close state back to 2. Each call waits until the
        // activity reports the expected value.
        CrossServer(ServerClanPvPState.Open, 1);
        CrossServer(ServerClanPvPState.Close, 2);
    }

    void CrossServer(ServerClanPvPState state, int status)
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_CROSS_SERVER, (uint)CMD_GAME.SUB_G_CROSS_SERVER_BASEINFO,
            Converter.Struct2Bytes(new CMD_G_CrossServerBaseInfo { iState = (int)state }));
        RunUntil(() => ActivitiesData.GetByID(38).GetCompeleteState() == status);
    }

    /// <summary>Goals of type 1 (top up) and 6 (lord level), and the first-charge popup type.</summary>
    void LoadGoals()
    {
        // Goals of 100 and 500 for type 1, level 30 for type 6, and activity 31 of type 26. The
        // names and texts fill the panel's tab, explanation and time labels.
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.Count == 4,
            Def(11, 1, 100, 0, "充值有礼", "充值送好礼", "一周"), Def(12, 1, 500, 0, "充值有礼"),
            Def(21, 6, 30, 0, "升级有礼", "升到30级", "三天"), Def(31, 26, 0, 0, "首充"));
        // In the award item test, activity 11's reward shows as *100 and *1 in its first two
        // slots.
        Reward(m_Server, 11, 2, 100, 3001, 1);
        Reward(m_Server, 12, 2, 500);
        Reward(m_Server, 21, 1, 1000);
        // Activity 11 is claimable at 100 and 12 is already claimed. Activity 21 stands at 12 of
        // its 30 levels, which the go button later turns into 18 levels still to gain.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(31) != null,
            State(11, 1, 100), State(12, 2, 500), State(21, 0, 12), State(31, 0));
    }

    static GameObject Child(GameObject parent, string name)
    {
        // Find returns null for a missing child, so this throws instead of returning null. Tabs
        // are named by their type and award rows by their activity id.
        return parent.transform.Find(name).gameObject;
    }

    [Fact]
    public void MainPanelShowsATabPerTypeAndTheSelectedTypesGoals()
    {
        LoadGoals();
        ActivitiesMainPanel.Create();
        ActivitiesMainPanel panel = MasterWnd.GetInstance<ActivitiesMainPanel>();
        // There are three tabs, one per type: 1, 6 and 26.
        Assert.Equal(3, panel.m_obActivitiesList.GetComponentsInChildren<ActivityItem>().Length);
        Assert.Equal("升级有礼", Child(panel.m_obActivitiesList, "6").GetComponent<ActivityItem>().m_lbName.text);

        // The first type is selected: its explanation, time and one row per goal, by id.
        Assert.Equal("充值送好礼", panel.m_lbExplain.text);
        Assert.Equal("一周", panel.m_lbTime.text);
        // These are the rows for 11 and 12, the two type-1 goals.
        Assert.Equal(2, panel.m_obAwardList.transform.childCount);
        ActivityAwardItem row = Child(panel.m_obAwardList, "11").GetComponent<ActivityAwardItem>();
        Assert.Contains("1、累计充值100钻石 奖励", row.m_lbExplain.text);
        // Rows stack downward from the first, so the second row has a negative y.
        Assert.True(Child(panel.m_obAwardList, "12").transform.localPosition.y < 0);

        UICamera.Click(Child(panel.m_obActivitiesList, "6"));
        Assert.Equal("升到30级", panel.m_lbExplain.text);
        // The explanation changes on the click itself, but the row count is read only after a
        // frame. Scheduled destroys run at the end of a frame, and only then does a removed row
        // leave its parent's children.
        Host.RunFrame();
        Assert.Equal(1, panel.m_obAwardList.transform.childCount);

        // A server update of an activity selects its type; one with id 0 closes the panel.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => panel.m_lbExplain.text == "充值送好礼", State(12, 2, 500));
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => MasterWnd.Wnd == null, State(0, 0));
        Assert.Null(MasterWnd.Wnd);

        // The first-charge type opens its own window.
        ActivitiesMainPanel.Create();
        UICamera.Click(Child(MasterWnd.GetInstance<ActivitiesMainPanel>().m_obActivitiesList, "26"));
        Assert.IsType<FirstChargePanel>(MasterWnd.Wnd);
    }

    [Fact]
    public void MainPanelReopensOnTheFirstTypeWhenTheRememberedOneHasEnded()
    {
        LoadGoals();
        ActivitiesMainPanel.Create();
        // The click makes type 6 the remembered type. Deleting 21, its only activity, means no tab
        // of that type exists when the panel reopens.
        UICamera.Click(Child(MasterWnd.GetInstance<ActivitiesMainPanel>().m_obActivitiesList, "6"));
        MasterWnd.Wnd.OnButtonExit(null);
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_DEL, Converter.Int2Bytes(21));
        RunUntil(() => ActivitiesData.GetByID(21) == null);
        ActivitiesMainPanel.Create();
        Assert.Equal("充值送好礼", MasterWnd.GetInstance<ActivitiesMainPanel>().m_lbExplain.text);
    }

    [Fact]
    public void AwardItemShowsProgressAndRewardsAndClaimsOnlyAClaimableGoal()
    {
        LoadGoals();
        ActivitiesMainPanel.Create();
        ActivitiesMainPanel panel = MasterWnd.GetInstance<ActivitiesMainPanel>();
        ActivityAwardItem claimable = Child(panel.m_obAwardList, "11").GetComponent<ActivityAwardItem>();
        ActivityAwardItem claimed = Child(panel.m_obAwardList, "12").GetComponent<ActivityAwardItem>();

        // Resources first, then items; the unused reward slots are hidden.
        Assert.Equal("*100", claimable.m_rewardItem[0].m_lbCount.text);
        Assert.Equal("*1", claimable.m_rewardItem[1].m_lbCount.text);
        Assert.False(claimable.m_rewardItem[2].gameObject.activeSelf);
        Assert.Equal("可领取", claimable.m_lbBtGetTip.text);
        Assert.Equal("已领取", claimed.m_lbBtGetTip.text);

        UICamera.Click(claimable.m_btGet);
        Frame f = Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST);
        // The request carries the user id from the constructor's master data, then the activity
        // id.
        Assert.Equal(77, BitConverter.ToInt32(f.Payload, 0));
        Assert.Equal(11, BitConverter.ToInt32(f.Payload, 4));

        UICamera.Click(claimed.m_btGet);
        // A claimed goal gives a toast and no request, so the count stays at the one from the
        // first click.
        Assert.Contains("没有达到领取条件！", Toasts());
        Assert.Equal(1, Count(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST));

        // An unfinished goal shows its go button instead.
        UICamera.Click(Child(panel.m_obActivitiesList, "6"));
        ActivityAwardItem level = Child(panel.m_obAwardList, "21").GetComponent<ActivityAwardItem>();
        Assert.True(level.m_btDone.activeSelf);
        Assert.False(level.m_btGet.activeSelf);
        UICamera.Click(level.m_btDone);
        // The 18 comes from the goal of 30 minus the progress of 12.
        Assert.Contains("还需要升 [ff0000]18[-] 级", Toasts());
    }

    [Fact]
    public void TownButtonsShowEachOpenTypeAndOpenItsWindow()
    {
        // Type 21 is the online gift, with 600 as its first property. Type 28 opens the code
        // window, type 31 is the limited gift, and type 20 has a goal of 1000.
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.Count == 4,
            Def(1, 21, 600), Def(2, 28, 0), Def(3, 31, 1), Def(4, 20, 1000));
        Reward(m_Server, 1, 2, 10);
        // Activity 3 is sent as claimed, with status 2. Activity 2, with status 1, sits on the
        // code button, which carries an effect below.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(4) != null,
            State(1, 0, 0), State(2, 1), State(3, 2), State(4, 0, 100));

        // The town's list, on the main screen.
        Host.RunFrames(2);
        ActivityButtonList list = ActivityButtonList.GetInstance;
        GameObject listGo = list.gameObject;

        // The claimed limited gift and the types without activities get no button.
        List<int> types = new List<int>(list.m_btList.Keys);
        types.Sort();
        // Type 31 has no button because activity 3 was claimed.
        Assert.Equal(new[] { 20, 21, 28 }, types.ToArray());
        ActivityButton online = (ActivityButton)list.m_btList[21];
        ActivityButton code = (ActivityButton)list.m_btList[28];
        Assert.Equal("sys_24", online.m_spIcon.spriteName);
        Assert.True(online.m_time.gameObject.activeSelf);
        // The 600 seconds show as ten minutes.
        Assert.Equal("00:10:00", list.lbOnlineTime.text);
        Assert.NotNull(code.transform.Find("_EffectAnimation"));
        Assert.NotNull(listGo.transform.Find("_EffectAnimation"));
        // Three buttons of 92 each plus 10 give 286.
        Assert.Equal(92 * 3 + 10, list.m_spBg.transform.localScale.x);

        // Hidden at first; a click on the list shows it, another hides it.
        Host.RunFor(0.5f);
        // A y of 310 is the hidden position and 0 the shown one. Each slide is given half a
        // second.
        Assert.Equal(310f, list.m_objDragItem.localPosition.y);
        UICamera.Click(listGo);
        Host.RunFor(0.5f);
        Assert.Equal(0f, list.m_objDragItem.localPosition.y);
        UICamera.Click(listGo);
        Host.RunFor(0.5f);
        Assert.Equal(310f, list.m_objDragItem.localPosition.y);

        UICamera.Click(code.gameObject);
        Assert.IsType<CDKeyPanel>(MasterWnd.Wnd);
        UICamera.Click(online.gameObject);
        Assert.IsType<OnlineGiftBagTip>(MasterWnd.Wnd);

        // The server's update refreshes the buttons: the gift can now be claimed.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => online.m_time.gameObject.activeSelf == false, State(1, 1, 600));
        UICamera.Click(online.gameObject);
        Assert.Equal(1, BitConverter.ToInt32(Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST).Payload, 4));

        // The dragon balls and the month card open their windows.
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.Count == 6, Def(5, 40, 0), Def(6, 3, 0));
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => list.m_btList.ContainsKey(3), State(5, 0), State(6, 0));
        UICamera.Click(((ActivityButton)list.m_btList[40]).gameObject);
        Assert.Equal("WndDragonBall", MasterWnd.Wnd.name);
        UICamera.Click(((ActivityButton)list.m_btList[3]).gameObject);
        Assert.Equal("MonthCardWnd", MasterWnd.Wnd.name);
    }
}
