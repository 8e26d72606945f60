/*
 * Drives the client's reward screens against a scripted server connection and checks what they
 * show and what they send back. Each case first feeds reward, activity definition and activity
 * state messages, then opens a panel, runs frames so its widgets fill in, and reads labels, sprite
 * names and child counts. Clicks go through UICamera, and the resulting requests are read back
 * from the server side by command, usually with the activity or index at byte offset 4. Refusals
 * are checked through the toast texts instead of requests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>Recharge rewards, gift bags, login gifts, compensation, CD keys, the dinner and the VIP buttons.</summary>
public partial class ActivitiesTests
{
    /// <summary>
    /// Sends the definitions before the states. Each batch is waited on through its last entry, so
    /// both arrays must be non-empty or the final-index lookup throws.
    /// </summary>
    void Load(G_ActiveEventData[] defs, params CMD_G_ActiveEventDataUpdate[] states)
    {
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.ContainsKey(defs[defs.Length - 1].iAEID), defs);
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(states[states.Length - 1].iActiveID) != null, states);
    }

    static int Int(Frame f, int offset)
    {
        // Reads four bytes starting at offset with BitConverter's machine byte order; Int(f, 4)
        // takes bytes 4 to 7.
        return BitConverter.ToInt32(f.Payload, offset);
    }

    [Fact]
    public void AccumulateChargeShowsTheChestsAndClaimsTheSelectedOne()
    {
        // Chests 1 and 2 get rewards; activity 1 (10 of resource 2) is the one shown in the reward
        // slot below.
        Reward(m_Server, 1, 2, 10);
        Reward(m_Server, 2, 2, 30);
        // Thresholds 100, 300 and 600 against 150 charged; only activity 1 has completion state 1,
        // so only the first chest can be claimed.
        Load(new[] { Def(1, 20, 100), Def(2, 20, 300, 1), Def(3, 20, 600, 2) }, State(1, 1, 150), State(2, 0, 150), State(3, 0, 150));
        AccumulateChargePanel.Create(20);
        Host.RunFrame();
        AccumulateChargePanel panel = MasterWnd.GetInstance<AccumulateChargePanel>();
        AccumulateActivityItem[] chests = panel.m_objTreasureList.GetComponentsInChildren<AccumulateActivityItem>();
        Assert.Equal(3, chests.Length);
        // The first chest not claimed is selected; the next ones wait for the one before.
        Assert.Equal("icon_baoxiangxuanzhog", chests[0].m_spIcon.spriteName);
        Assert.Equal(1f, chests[0].m_slider.sliderValue);
        Assert.Equal("icon_baoxiang3", chests[1].m_spIcon.spriteName);
        Assert.Equal("已累计充值150钻石 离下一个宝箱激活需要充值[ff8b00]0[-]钻石", panel.m_lbNextTip.text);
        Assert.Equal("10", panel.m_objReward.GetComponentInChildren<ResSlot>().lbCount.text);

        // Selecting an unfinished chest and pressing claim must give the toast and send nothing,
        // which the count of one request below confirms.
        UICamera.Click(chests[1].gameObject);
        UICamera.Click(panel.m_btGetReward);
        Assert.Contains("还没有达到领取条件，继续努力吧！", Toasts());
        UICamera.Click(chests[0].gameObject);
        UICamera.Click(panel.m_btGetReward);
        Assert.Equal(1, Int(Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST), 4));
        Assert.Equal(1, Count(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST));
    }

    [Fact]
    public void AccumulateChargeListsChestsInTheOrderTheyCameAfterADeletion()
    {
        Reward(m_Server, 2, 2, 30);
        // Activity 1 is already taken (state 2) and gets deleted next, while 3 and 4 only get
        // their states after the deletion.
        Load(new[] { Def(1, 20, 100), Def(2, 20, 300), Def(3, 20, 600), Def(4, 20, 900) }, State(1, 2, 150), State(2, 0, 150));
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_DEL, Converter.Int2Bytes(1));
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(4) != null, State(3, 0, 150), State(4, 0, 150));
        AccumulateChargePanel.Create(20);
        Host.RunFrame();
        AccumulateChargePanel panel = MasterWnd.GetInstance<AccumulateChargePanel>();
        // Items are named by their zero-padded eight-digit activity ID, and the order follows
        // arrival, not the ID gaps.
        Assert.Equal(new[] { "00000002", "00000003", "00000004" }, panel.m_objTreasureList.GetComponentsInChildren<AccumulateActivityItem>().Select(c => c.name));
    }

    [Fact]
    public void GiftBagIsBoughtWithEnoughDiamondsOnly()
    {
        Reward(m_Server, 5, 1, 5000);
        // The fourth value is -60, yet the price label reads 60; the last three strings come out
        // as the description lines.
        Load(new[] { Def(5, 31, 1, -60, "限购", "超值礼包", "每天一次") }, State(5, 1, 0));
        BuyGiftBagPanel.Create(31);
        Host.RunFrames(2);
        BuyGiftBagPanel panel = MasterWnd.GetInstance<BuyGiftBagPanel>();
        Assert.Equal("超值礼包\n每天一次", panel.m_lbDesc.text);
        Assert.Equal("60", panel.m_propDiamond.m_lbCount.text);
        // With the state's third value at 0 the remaining count reads 4; it reaches 0 when that
        // value is 4, as sent further down.
        Assert.Equal("4", panel.m_lbTime.text);

        UICamera.Click(panel.m_btBuy);
        Assert.Equal(5, Int(Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST), 4));
        // Dropping the diamonds to 50, below the price of 60, turns the next click into a message
        // box instead of a request.
        Master(m_Server, new CMD_G_MasterData { dwUserID = 77, iDiamond = 50 });
        UICamera.Click(panel.m_btBuy);
        Assert.NotNull(m_Window.GetComponentInChildren<MessageBox>());
        // The pause gives any stray second request time to reach the server before the count is
        // taken.
        System.Threading.Thread.Sleep(100);
        Assert.Equal(1, Count(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST));

        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => panel.m_lbTime.text == "0", State(5, 1, 4));
        UICamera.Click(panel.m_btBuy);
        Assert.Contains("您的次数已用完！", Toasts());
    }

    [Fact]
    public void FirstChargeIsClaimedOnceCharged()
    {
        // Two reward entries (100 of resource 2 and one item 1001) give the two children checked
        // below.
        Reward(m_Server, 7, 2, 100, 1001, 1);
        Load(new[] { Def(7, 26, 0) }, State(7, 0));
        FirstChargePanel.Create();
        Host.RunFrames(2);
        FirstChargePanel panel = MasterWnd.GetInstance<FirstChargePanel>();
        Assert.Equal(2, panel.m_objReward.transform.childCount);
        UICamera.Click(panel.m_btRecive);
        Assert.Contains("进行一次充值才可以领取哦！", Toasts());

        // Completion state 1 stands for having charged; before it the claim button only gives the
        // toast.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(7).GetCompeleteState() == 1, State(7, 1));
        Host.RunFrame();
        Assert.Equal(2, panel.m_objReward.transform.childCount);
        UICamera.Click(panel.m_btRecive);
        Assert.Equal(7, Int(Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST), 4));
        UICamera.Click(panel.m_btCharge);
        // The charge button replaces the current window with the one named WndCharge.
        Assert.Equal("WndCharge", MasterWnd.Wnd.name);
    }

    [Fact]
    public void DiscountTypeListsEachGoodWithBothPrices()
    {
        // Activity 72 names item 9999, which has no definition, so it is skipped with a toast and
        // only item 1001 is listed.
        Load(new[] { Def(71, 37, 1001, 80, "", "", "限时三天"), Def(72, 37, 9999, 1) }, State(71, 0), State(72, 0));
        ActivitiesMainPanel.Create();
        ActivitiesMainPanel panel = MasterWnd.GetInstance<ActivitiesMainPanel>();
        DiscountItem item = panel.m_goldsList.GetComponentInChildren<DiscountItem>();
        Assert.Single(panel.m_goldsList.GetComponentsInChildren<DiscountItem>());
        Assert.Equal("1001", item.name);
        Assert.Equal("铁剑", item.m_lbName.text);
        // The old price 100 comes from the item's own data, while the new price 80 is the
        // definition's fourth value.
        Assert.Equal("100", item.m_lbOldPrice.text);
        Assert.Equal("80", item.m_lbNewPrice.text);
        Assert.Equal("限时三天", panel.m_lbDiscountTime.text);
        Assert.Contains("错误的物品ID = 9999", Toasts());
    }

    [Fact]
    public void LoginGiftsShowEachDayAndClaimTheDaysGift()
    {
        Reward(m_Server, 91, 2, 10);
        Reward(m_Server, 92, 2, 20, 1001, 1);
        Reward(m_Server, 93, 2, 30);
        // The definitions come out of order, and activity 5 is of type 31, not 109, so it is not a
        // login day.
        Load(new[] { Def(5, 31, 1), Def(93, 109, 0), Def(91, 109, 0, 0, "", "七日登录", "每天登录领取"), Def(92, 109, 0) },
            State(5, 1), State(93, 0), State(91, 2), State(92, 1));
        WndLoginGiftPackage.Create();
        Host.RunFrames(2);
        WndLoginGiftPackage wnd = MasterWnd.GetInstance<WndLoginGiftPackage>();
        LoginGitfPackageItem[] days = wnd.grid.GetComponentsInChildren<LoginGitfPackageItem>();
        // Days are ordered by activity ID: 91, 92, 93, with states 2 (taken), 1 (claimable) and 0.
        Assert.Equal(3, days.Length);
        Assert.Equal("第2天", days[1].lb_day.text);
        Assert.Equal("[ffffff]已领取[-]", days[0].label_btn.text);
        // bt_lv marks a claimable day, bt_hui a taken one and bt_hong one that only just became
        // claimable.
        Assert.Equal("bt_lv", days[1].sp_btn.spriteName);
        Assert.Equal(2, days[1].grid.transform.childCount);

        // A day with state 0 refuses with a toast and sends nothing.
        UICamera.Click(days[2].sp_btn.gameObject);
        Assert.Contains("别太贪心，还不可以领取哦！", Toasts());
        UICamera.Click(days[1].sp_btn.gameObject);
        Assert.Equal(92, Int(Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST), 4));
        // The claim comes back as the day's update.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => days[1].label_btn.text == "[ffffff]已领取[-]", State(92, 2));
        Assert.Equal("bt_hui", days[1].sp_btn.spriteName);
        // The claim's update must refresh the open window instead of closing or replacing it.
        Assert.Same(wnd, MasterWnd.Wnd);
        // Another activity's update is not the window's, and the day after it still arrives.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(93).GetCompeleteState() == 1, State(5, 2), State(93, 1));
        // A day that only became claimable is not marked taken.
        Assert.Equal("bt_hong", days[2].sp_btn.spriteName);
    }

    [Fact]
    public void CompensationListsThePresentsAndClaimsOneByItsIndex()
    {
        // The second present has dwUID 0, which the panel treats as already claimed.
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_PRESENT_ADD, Converter.Structs2Bytes(new[] {
            new CMD_G_Present { dwUID = 9, iIndex = 3, iSLotID = 1, iP_ID = 1001, iP_Count = 2 },
            new CMD_G_Present { dwUID = 0, iIndex = 4, iSLotID = 1, iP_ID = 2001, iP_Count = 1 } }));
        // Receiving presents is enough to open the compensation panel by itself.
        RunUntil(() => MasterWnd.Wnd is CompensationPanel);
        CompensationPanel panel = MasterWnd.GetInstance<CompensationPanel>();
        Host.RunFrame();
        CompensationItem[] items = panel.m_itemList.GetComponentsInChildren<CompensationItem>();
        Assert.Equal(2, items.Length);
        Assert.Equal("x2", items[0].m_propItem.m_lbCount.text);

        UICamera.Click(items[1].m_btGet);
        Assert.Contains("你已经领取过该奖励了！", Toasts());
        UICamera.Click(items[0].m_btGet);
        // The claim carries the present's iIndex (3), not its position in the list.
        Assert.Equal(3, Int(Request(CMD_GAME.SUB_G_ACTIVE_PRESENT), 4));
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_PRESENT_SUC, Converter.Int2Bytes(3));
        RunUntil(() => !ActivitiesData.hasPresent());
        // A successful claim clears the present's dwUID to 0 instead of removing it, so it can
        // still be looked up by index.
        Assert.Equal(0u, ActivitiesData.GetPresentData(3).dwUID);

        // With every present claimed, the panel does not open again.
        panel.OnButtonExit(null);
        // Check only opens the panel while some present is still unclaimed.
        CompensationPanel.Check();
        Assert.Null(MasterWnd.Wnd);
    }

    [Fact]
    public void CDKeyIsSentOnlyWhenTyped()
    {
        CDKeyPanel.Create();
        Host.RunFrames(2);
        CDKeyPanel panel = MasterWnd.GetInstance<CDKeyPanel>();
        UICamera.Click(panel.m_btOK);
        Assert.Contains("CDKey不能为空哦！", Toasts());
        panel.m_inputCDKey.text = "GIFT2024";
        UICamera.Click(panel.m_btOK);
        Frame f = Request(CMD_GAME.SUB_G_CDKEY_REWARD);
        // The request starts with the user ID 77 from the entered master data, followed by the
        // typed key from byte 4 on.
        Assert.Equal(77, Int(f, 0));
        Assert.Equal("GIFT2024", Converter.Bytes2String(f.Payload[4..]));
    }

    [Fact]
    public void DinnerTableFollowsItsActivityInTheOwnTown()
    {
        // The fourth state value drives the dinner: 0 means not yet open, 1 open; the second value
        // 2 means taken.
        Load(new[] { Def(36, 36, 1) }, State(36, 1, 0, 0, 600));
        FamilyReunionDinner dinner = FamilyReunionDinner.Instance;
        // The table is parented under the town's TownItem object once its activity exists.
        Assert.Equal("TownItem", dinner.transform.parent.name);
        Assert.False(dinner.m_effect.activeSelf);
        UICamera.Click(dinner.gameObject);
        Assert.Contains("现在还不是开饭时间！", Toasts());

        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => dinner.m_effect.activeSelf, State(36, 1, 0, 1, 600));
        UICamera.Click(dinner.gameObject);
        Assert.Equal(36, Int(Request(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST), 4));
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => !dinner.m_effect.activeSelf, State(36, 2, 1, 1, 600));
        UICamera.Click(dinner.gameObject);
        Assert.Contains("大餐已经领取完了！", Toasts());

        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_DEL, Converter.Int2Bytes(36));
        RunUntil(() => FamilyReunionDinner.Instance == null);
        // Unity's overloaded equality makes a destroyed object equal null, which Assert.Null would
        // not see, hence the == check.
        Assert.True(dinner == null);
    }

    [Fact]
    public void MallRefreshTimeIsKeptAcrossRunsInItsFile()
    {
        string path = Application.persistentDataPath + "/MallFSTime";
        // Removing the file makes the first start write a fresh one.
        File.Delete(path);
        Roots();
        Host.RunFrame();
        // The file holds six lines: year, month, day, hour, minute and second of the stored start.
        Assert.Equal(6, File.ReadAllLines(path).Length);
        Assert.InRange(MallReleshTime.GetTime().TotalHours, 10.9, 11);

        DateTime start = DateTime.Now.AddHours(-3);
        // A start written 3 hours back lowers the reading by the same 3 hours, from about 11 to
        // about 8.
        File.WriteAllLines(path, new[] { start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second }.Select(v => v.ToString()));
        Roots();
        Host.RunFrame();
        Assert.InRange(MallReleshTime.GetTime().TotalHours, 7.9, 8);
        // The file is deleted again so later runs do not pick up this start.
        File.Delete(path);
    }

    [Fact]
    public void VipButtonsFollowTheServersVipInfo()
    {
        GameObject vip = GameObject.Find("ButtonVIP");
        GameObject gift = GameObject.Find("ButtonVipGift");
        GameObject harvest = GameObject.Find("ButtonHarvestOnce");
        // Without VIP info the VIP button opens the buy panel and the other two buttons only give
        // toasts.
        UICamera.Click(vip);
        Assert.IsType<VIPBuyPanel>(MasterWnd.Wnd);
        UICamera.Click(gift);
        UICamera.Click(harvest);
        Assert.Contains("没有VIP礼包！", Toasts());
        Assert.Contains("VIP 才能使用此功能!", Toasts());

        // Eight bytes: the int 2 at offset 0 and 3600 at offset 4.
        byte[] info = new byte[8];
        Converter.Int2Bytes(2).CopyTo(info, 0);
        Converter.Int2Bytes(3600).CopyTo(info, 4);
        m_Server.Send((uint)CMD_GAME.MAIN_G_VIP_EVENT_CITY, (uint)CMD_GAME.SUB_G_VIP_INFO, info);
        m_Server.Send((uint)CMD_GAME.MAIN_G_VIP_EVENT_CITY, (uint)CMD_GAME.SUB_G_VIP_GIFT_PUSH, Converter.Int2Bytes(5));
        // Waiting on the gift ID also ensures the earlier VIP info message has been handled.
        RunUntil(() => VIPData.GetGiftID() == 5);
        Assert.True(VIPData.IsVIPFull());
        UICamera.Click(vip);
        Assert.IsType<VIPTimePanel>(MasterWnd.Wnd);
        UICamera.Click(gift);
        Assert.NotNull(m_Server.WaitFor((uint)CMD_GAME.MAIN_G_VIP_EVENT_CITY, (uint)CMD_GAME.SUB_G_VIP_GIFT_RECEIVE_REQUEST));
        UICamera.Click(harvest);
        Assert.NotNull(m_Server.WaitFor((uint)CMD_GAME.MAIN_G_VIP_EVENT_CITY, (uint)CMD_GAME.SUB_G_VIP_HARVEST_ONCE_REQUEST));
    }

    [Fact]
    public void DailyActivenessShowsTheTiersAndQuestsAndClaimsAReachedTier()
    {
        // Player level 10 decides which daily quests are listed.
        Enter(m_Server, new CMD_G_MasterData { dwUserID = 77, iGrade = 10 });
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_ACTIVE_DATA,
            Converter.Struct2Bytes(new CMD_G_ActiveData { iActive = 45, iLevel = 2, bReward = new byte[] { 1, 0, 0, 0, 0 } }));
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_DAILY_QUEST, Converter.Struct2Bytes(new CMD_G_DailyQuestData { iQuestID = 1, iCurrent = 3 }));
        Reward(m_Server, 901, 2, 50);
        MasterWnd.CreateNew("WndActive", null, null);
        Host.RunFrames(3);
        MasterActive wnd = MasterWnd.GetInstance<MasterActive>();
        Assert.Equal("[019fda](45/100)[-]", wnd.lbActive.text);
        // The slider is the activeness over 100: 45 / 100 = 0.45.
        Assert.Equal(0.45f, wnd.sliderPower.sliderValue, 3);

        // Tier 1 is claimed, tier 2 reached, tier 3 not yet.
        Assert.True(wnd.goMarks[0].activeSelf);
        Assert.False(wnd.btnGets[0].gameObject.activeSelf);
        Assert.Equal("bt_lv", wnd.btnGets[1].target.spriteName);
        Assert.Equal("bt_hui", wnd.btnGets[2].target.spriteName);
        // The server's own reward of a tier takes the place of the common group.
        Assert.Equal("50", wnd.goLevels[1].GetComponentInChildren<IconEntry>().lbCount.text);
        // Tier 3 has no reward of its own, so it shows the common group with two entries.
        Assert.Equal(2, wnd.goLevels[2].GetComponentsInChildren<IconEntry>().Length);

        // The daily quests, without quest 99.
        QuestEntry[] quests = wnd.pnClip.GetComponentsInChildren<QuestEntry>();
        // Quest 99 is left out, leaving the two quests checked here.
        Assert.Equal(2, quests.Length);
        Assert.Contains("3/5", quests[0].lbQuest.text);

        // Tier 3 is not reached, so its click sends nothing, and only the tier 2 click reaches the
        // server.
        UICamera.Click(wnd.btnGets[2].gameObject);
        UICamera.Click(wnd.btnGets[1].gameObject);
        Frame f = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_DAILY_EVENT, (uint)CMD_GAME.SUB_G_DAILY_REWARD);
        // The tier number sits at offset 4 of the reward request.
        Assert.Equal(2, Int(f, 4));
        Assert.Equal(1, Count(CMD_GAME.SUB_G_DAILY_REWARD));

        // The server's replies: the tier claimed, a quest's progress, the new activeness.
        m_Server.Send((uint)CMD_GAME.MAIN_G_DAILY_EVENT, (uint)CMD_GAME.SUB_G_DAILY_REWARD_SUC, Converter.Int2Bytes(2));
        m_Server.Send((uint)CMD_GAME.MAIN_G_DAILY_EVENT, (uint)CMD_GAME.SUB_G_DAILY_QUEST_INFO, Converter.Structs2Bytes(new[] {
            new CMD_G_DailyQuestData { iQuestID = 99, iCurrent = 1 }, new CMD_G_DailyQuestData { iQuestID = 1, iCurrent = 4 } }));
        m_Server.Send((uint)CMD_GAME.MAIN_G_DAILY_EVENT, (uint)CMD_GAME.SUB_G_ACTIVE_UPGRADE_SUC,
            Converter.Struct2Bytes(new CMD_G_ActiveData { iActive = 65, iLevel = 3, bReward = new byte[] { 1, 1, 0, 0, 0 } }));
        // The label update is waited on as a sign that all three replies have been handled.
        RunUntil(() => wnd.lbActive.text == "[019fda](65/100)[-]");
        Assert.True(wnd.goMarks[1].activeSelf);
        Assert.False(wnd.btnGets[1].gameObject.activeSelf);
        // Tier 3 is reached while the window is open.
        Assert.Equal("bt_lv", wnd.btnGets[2].target.spriteName);
        // The newly reached tier's widget color turns white.
        Assert.Equal(Color.white, wnd.goLevels[2].GetComponentInChildren<UIWidget>().color);
        Assert.Contains("4/5", quests[0].lbQuest.text);
        // The update for quest 99 is still stored in the player's data though the list does not
        // show it.
        Assert.Equal(1, PlayerData.MyData.GetData<CMD_G_DailyQuestData>(DATATYPE.DAILY_QUEST, 99).iCurrent);
    }
}
