/*
 * Drives the raid window, the sign-in calendar, the daily quest rows, the star chest and the clan
 * relic chests against the fake game server, as user 7. The constructor enters the game and resets
 * static raid state (the raid closed, no pending update, selected world and scene 0), because
 * these statics outlive a test. Dispose clears PlayerData.MyData after the base cleanup. The
 * helpers send server frames and run frames until the data is stored, since delivery is
 * asynchronous. Sent waits for the client's frame on a main/sub pair and fails if none arrives.
 * Open takes the path a player takes: it sends the stamina, opens the stage window, then clicks
 * its raid button. Count, LastToast and Members come from TestSetup.
 */
using Servers;
using UnityEngine;
using Xunit;

public class RaidsTests : TestSetup
{
    public RaidsTests() : base(typeof(MasterMessage), typeof(DuplicateNetMsg), typeof(ClanNetMsg))
    {
        Enter(m_Server, new CMD_G_MasterData { dwUserID = 7 });
        DuplicateData.mTrusteeship.RaidClose();
        WndTrusteeship.mIsUpdate = false;
        DuplicateWorldMap.entryWorldSceneID = 0;
        DuplicateScenario.sceneSelectID = 0;
    }

    public override void Dispose()
    {
        base.Dispose();
        PlayerData.MyData = null;
    }

    void Send<T>(CMD_GAME sub, T data) where T : struct
    {
        // Every raid and star-chest frame uses the dungeon main id, so only the sub id varies.
        m_Server.Send((uint)CMD_GAME.MAIN_G_DUPLICATE_EVENT, (uint)sub, Converter.Struct2Bytes(data));
    }

    // The server syncs the daily quests; frames run until the last is stored.
    void Quests(params CMD_G_DailyQuestData[] quests)
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_DAILY_QUEST, Converter.Structs2Bytes(quests));
        // Polls for the last quest's ID in the daily-quest data.
        RunUntil(() => PlayerData.MyData.hasData(DATATYPE.DAILY_QUEST, quests[quests.Length - 1].iQuestID));
    }

    byte[] Sent(CMD_GAME main, CMD_GAME sub)
    {
        Frame f = m_Server.WaitFor((uint)main, (uint)sub);
        Assert.NotNull(f);
        return f.Payload;
    }

    void Confirm()
    {
        // Clicks OK on the first message box found under the window root.
        MessageBox box = m_Window.GetComponentInChildren<MessageBox>();
        UICamera.Click(box.btnOK);
    }

    static CMD_G_RaidsReward Run(int num, int gold, int item, int count)
    {
        // The goods arrays have 16 slots and only slot 0 is filled; the experience is half the
        // gold, so Run(1, 100, ...) gives 50.
        CMD_G_RaidsReward r = new CMD_G_RaidsReward { iRaidsNum = num, iGold = gold, iExperience = gold / 2, iGoods = new int[16], iGoodsCount = new int[16] };
        r.iGoods[0] = item;
        r.iGoodsCount[0] = count;
        return r;
    }

    // The raid window as the stage window opens it, for a player with this much stamina.
    WndTrusteeship Open(int stamina)
    {
        // The master data must carry the stamina before the window opens, because the window
        // derives the run count from it.
        Master(m_Server, new CMD_G_MasterData { dwUserID = 7, iStamina = stamina });
        MasterWnd.Create("Duplicate/WndEnemyInfo");
        // A frame runs after each window change, so that the new window's Start has filled it
        // before it is clicked or returned.
        Host.RunFrame();
        UICamera.Click(((WndEnemyInfo)MasterWnd.Wnd).mButtonRaids);
        Host.RunFrame();
        return (WndTrusteeship)MasterWnd.Wnd;
    }

    [Fact]
    public void RaidRunsShowsEachRewardSpeedsUpAndEnds()
    {
        WndTrusteeship wnd = Open(20);
        Assert.Equal("扫荡[ff5400]青草坡[-]关卡", wnd.mLabelName.text);
        Assert.Equal("史莱姆X2\n哥布林X1[-]", wnd.mLabelEnemyInfo.text);
        // 20 stamina pays for 3 runs of 6.
        Assert.Equal("3", wnd.mInputNum.label.text);
        // The stamina label shows the cost of the chosen runs: 3 × 6 = 18.
        Assert.Equal("18", wnd.mLabelStamina.text);
        UICamera.Click(wnd.mButtonMinus);
        // After the minus click there are 2 runs, which take 2 × 5 min = 00:10:00.
        Assert.Equal("00:10:00[ffb400](每关耗时五分钟)[-]", wnd.mLabelTime.text);
        UICamera.Click(wnd.mButtonTrusteeship);
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_DuplicateRaids { dwUserID = 7, iRaidsCount = 2 }), Sent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_DUPLICATE_RAIDS));

        Send(CMD_GAME.SUB_G_RAIDS_SUC, new CMD_G_DuplicateRaids { dwUserID = 7, iRaidsCount = 2 });
        // The success reply swaps the ready panel for the reward panel, and the log starts with
        // run 1 in progress.
        RunUntil(() => wnd.mGoReward.activeSelf);
        Assert.False(wnd.mGoReady.activeSelf);
        Assert.Equal("正在进行第1次扫荡......\\n[333333][-]", wnd.mRewardList.mLabelText.text);
        Host.RunFor(2f);
        // 2 s into the 10 minutes, the remaining time reads 00:09:58 or thereabouts, hence the
        // prefix check.
        Assert.StartsWith("剩余时间：[ffffff]00:09:5", wnd.mLabelDelayTime.text);

        Send(CMD_GAME.SUB_G_RAIDS_REWARD, Run(1, 100, 1001, 2));
        // The reward for run 1 raises mCurrentNum to 1; one more frame redraws the log, the run
        // count and the gold.
        RunUntil(() => DuplicateData.mTrusteeship.mCurrentNum == 1);
        Host.RunFrame();
        string log = wnd.mRewardList.mLabelText.text;
        Assert.StartsWith("第1次扫荡完成\\n[333333][-]", log);
        // Item 1001 is shown by its name in its quality color, followed by its count of 2.
        Assert.Contains("【[30FF00]铁剑[-]】X2\n", log);
        Assert.EndsWith("正在进行第2次扫荡......\\n[333333][-]", log);
        Assert.Equal("[fee7b3]已经扫荡 [-]1[fee7b3] 次[-]", wnd.mLabelNum.text);
        Assert.Equal("累计金钱：[ffffff]100[-]", wnd.mLabelGold.text);

        // Speeding up: the server names the price, the player pays it.
        UICamera.Click(wnd.mButtonDiamond);
        // The diamond button only asks for the price, which the server sends back before any
        // payment.
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_RaidsSpeedDiamod { dwUserID = 7 }), Sent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SPEED_DIAMOD));
        CMD_G_RaidsSpeedDiamod price = new CMD_G_RaidsSpeedDiamod { dwUserID = 7, iDiamod = 20 };
        Send(CMD_GAME.SUB_G_RAIDS_SPEED_DIAMOD, price);
        RunUntil(() => m_Window.GetComponentInChildren<MessageBox>() != null);
        Confirm();
        // Confirming echoes the server's price struct back unchanged in the speed request.
        Assert.Equal(Converter.Struct2Bytes(price), Sent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_RAIDS_SPEED));
        Send(CMD_GAME.SUB_G_RAIDS_SPEED_INFO, price);
        Send(CMD_GAME.SUB_G_RAIDS_REWARD, Run(2, 50, 0, 0));
        // The reward for run 2 completes 2 of 2, which shows the back button, sums the gold to 100
        // + 50 = 150, and hides the speed-up.
        RunUntil(() => wnd.mButtonGoBack.activeSelf);
        Assert.Equal("[FF9625]累计通关： 2/2", wnd.mLabelTime.text);
        Assert.Equal("累计金钱：[ffffff]150[-]", wnd.mLabelGold.text);
        Assert.False(wnd.mButtonDiamond.activeSelf);

        UICamera.Click(wnd.mButtonGoBack);
        Assert.Null(MasterWnd.Wnd);
        // Going back closes the window and returns the raid state to NULL.
        Assert.Equal(TrusteeshipState.NULL, DuplicateData.mTrusteeship.mState);
    }

    [Fact]
    public void StoppingARunningRaidAsksFirstThenTellsTheServer()
    {
        WndTrusteeship wnd = Open(20);
        Send(CMD_GAME.SUB_G_RAIDS_SUC, new CMD_G_DuplicateRaids { iRaidsCount = 3 });
        RunUntil(() => wnd.mGoReward.activeSelf);
        // The close button, once the window has opened, asks as the collider behind it does.
        Host.RunFor(0.2f);
        UICamera.Click(wnd.buttonClose);
        // The first close click only opens the confirmation and keeps the window open; confirming
        // closes it and sends the fail frame.
        Assert.Same(wnd, MasterWnd.Wnd);
        Confirm();
        Assert.Null(MasterWnd.Wnd);
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_RaidsFail { dwUserID = 7 }), Sent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUG_G_RAIDS_FAIL));
        Assert.Equal(TrusteeshipState.NULL, DuplicateData.mTrusteeship.mState);
    }

    [Fact]
    public void ARaidFailingOnTheServerStopsItWithANote()
    {
        WndTrusteeship wnd = Open(20);
        Send(CMD_GAME.SUB_G_RAIDS_SUC, new CMD_G_DuplicateRaids { iRaidsCount = 3 });
        RunUntil(() => wnd.mGoReward.activeSelf);
        Send(CMD_GAME.SUG_G_RAIDS_FAIL, new CMD_G_RaidsFail());
        RunUntil(() => wnd.mButtonGoBack.activeSelf);
        Assert.Equal("扫荡失败", LastToast());
        // A failure from the server ends the raid with 0 of 3 runs counted and a toast.
        Assert.Equal("[FF9625]累计通关： 0/3", wnd.mLabelTime.text);
    }

    [Fact]
    public void ACountStaminaCannotPayForOffersStaminaInstead()
    {
        WndTrusteeship wnd = Open(5);
        // Two purchases today: the third costs 2 x 10 + 10 diamonds.
        Quests(new CMD_G_DailyQuestData { iQuestID = 100, iCurrent = 2 });
        // 5 stamina is less than the 6 one run needs, so the count starts at 0, and starting with
        // 0 runs only shows a toast.
        Assert.Equal("0", wnd.mInputNum.label.text);
        UICamera.Click(wnd.mButtonTrusteeship);
        Assert.Equal("扫荡次数不能为0", LastToast());

        // A typed count applies when the field loses focus; with no stamina nothing typed below 1 counts.
        UICamera.Click(wnd.mInputNum.gameObject);
        Host.RunFrame();
        wnd.mInputNum.label.text = "x";
        UICamera.selectedObject = null;
        Host.RunFrame();
        // The text "x" gives no count, so when focus leaves the field the count stays at 0.
        Assert.Equal("0", wnd.mInputNum.label.text);

        // With the count raised to 1 and too little stamina, starting offers a stamina purchase
        // instead of a raid.
        UICamera.Click(wnd.mButtonAdd);
        UICamera.Click(wnd.mButtonTrusteeship);
        MessageBox box = m_Window.GetComponentInChildren<MessageBox>();
        Assert.Equal("购买体力", box.lbTitle.text);
        Assert.Contains("体力不足，是否花费30个钻石", box.lbText.text);
        Confirm();
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_BuyStatmina { dwUserID = 7, iDiamod = 30 }), Sent(CMD_GAME.MAIN_G_MARKET_EVENT_CITY, CMD_GAME.SUB_G_MARKET_BUY_STATMINA));
        // Confirming the purchase sends only the buy frame; no raid request is sent.
        Assert.Equal(0, Count(CMD_GAME.SUB_G_DUPLICATE_RAIDS));
    }

    [Fact]
    public void RewardListDragsOnlyWhenTheTextIsTallerThanItsPanel()
    {
        RewardList list = Open(20).mRewardList;
        list.SetText("a\nb\nc");
        // Three lines fit in the panel, so dragging stays off; six lines overflow it and dragging
        // is turned on.
        Assert.False(list.mDragPanelContents.enabled);
        list.SetText("a\nb\nc\nd\ne\nf");
        Assert.True(list.mDragPanelContents.enabled);
    }

    [Fact]
    public void SignInCalendarShowsThePastTodayAndLaterDaysAndClaimsToday()
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_SIGN_INFO, Converter.Struct2Bytes(new CMD_G_DailyLogin { iCurrent = 3 }));
        // iCurrent 3 makes entry 2 today's entry: the entries before it are past, and entry 3 is a
        // later day.
        RunUntil(() => PlayerData.MyData.GetData<CMD_G_DailyLogin>((int)PlayerDataType.SignIn).iCurrent == 3);
        MasterWnd.CreateNew("WndDaily");
        // The window fills its entries over its first two frames.
        Host.RunFrames(2);
        SignInEntry[] days = ((WndDaily)MasterWnd.Wnd).entries;
        Assert.Equal("已签到", days[0].goMark.GetComponentInChildren<UILabel>().text);
        Assert.False(days[1].btnSignIn.gameObject.activeSelf);
        Assert.Equal("icon_baoxiang1", days[2].spIcon.spriteName);
        // Only today's entry has the live bt_lv button, and later days get bt_hui.
        Assert.Equal("bt_lv", days[2].btnSignIn.target.spriteName);
        Assert.Equal("icon_baoxiang3", days[3].spIcon.spriteName);
        Assert.Equal("bt_hui", days[3].btnSignIn.target.spriteName);

        UICamera.Click(days[3].btnSignIn.gameObject);
        // Clicking a later day only shows a toast; clicking today sends the claim.
        Assert.Equal("只能领取今天的奖励", LastToast());
        UICamera.Click(days[2].btnSignIn.gameObject);
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_SignReward { dwUserID = 7 }), Sent(CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_SIGN_REWARD));

        m_Server.Send((uint)CMD_GAME.MAIN_G_DAILY_EVENT, (uint)CMD_GAME.SUB_G_SIGN_REWARD_SUC, new byte[0]);
        // The success reply, which has no payload, marks today's entry as claimed.
        RunUntil(() => days[2].goMark.activeSelf);
        Assert.Equal("已领取", days[2].goMark.GetComponentInChildren<UILabel>().text);
    }

    [Fact]
    public void QuestRowsShowProgressAndRewardAndToggleWhenSelected()
    {
        Master(m_Server, new CMD_G_MasterData { dwUserID = 7, iGrade = 10 });
        // The active data needs its five reward flags before the quest window is built.
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_ACTIVE_DATA, Converter.Struct2Bytes(new CMD_G_ActiveData { bReward = new byte[5] }));
        // Progress past the target is held at it.
        Quests(new CMD_G_DailyQuestData { iQuestID = 1, iCurrent = 7, iFinish = 5 }, new CMD_G_DailyQuestData { iQuestID = 2, iCurrent = 1 });
        MasterWnd.CreateNew("WndActive", null, null);
        // The quest window fills its rows over three frames; each row is a child named by its
        // quest ID.
        Host.RunFrames(3);
        MasterActive wnd = MasterWnd.GetInstance<MasterActive>();
        QuestEntry first = wnd.pnClip.transform.Find("1").GetComponent<QuestEntry>();
        QuestEntry second = wnd.pnClip.transform.Find("2").GetComponent<QuestEntry>();
        Assert.Equal("击败敌人\n击败5个敌人\n5/5(活跃度+10)", first.lbQuest.text);
        Assert.Equal("mi_2", second.spIcon.spriteName);

        UICamera.Click(first.gameObject);
        // Selecting a row gives it the highlighted background, and selecting another row returns
        // the first to win_xiaokuang.
        Assert.Equal("win_huangtiao", first.Back.spriteName);
        UICamera.Click(second.gameObject);
        Assert.Equal("win_xiaokuang", first.Back.spriteName);
        Assert.Equal("win_huangtiao", second.Back.spriteName);
    }

    [Fact]
    public void StarChestOpensWithEnoughStarsClaimsAndMovesOn()
    {
        // The entered world's stages: 4 half-stars on stage 0.
        m_Server.Send((uint)CMD_GAME.MAIN_G_DUPLICATE_EVENT, (uint)CMD_GAME.SUB_G_WORLD_SCENE_INFO, Converter.Structs2Bytes(new[] { new CMD_G_SceneInfo { iSceneStar = 4 } }));
        Reward chest = AssetBundleLoader.AddChild("DynamicPrefabs/Duplicate/Reward", m_Window).GetComponent<Reward>();
        Host.RunFrame();
        Transform spin = chest.transform.Find("Child/rotate1");
        // None claimed yet: the first chest wants 6 half-stars.
        Send(CMD_GAME.SUB_G_REWARD_INFO, new CMD_G_GetReward { iRewardID = -1 });
        // Stars are counted in halves: 4 halves give 2 stars against the first chest's 6 halves,
        // which is 3 stars, so the chest stays shut.
        RunUntil(() => chest.labelStar.text == "2/3");
        Assert.False(chest.boxCollider.enabled);
        // Its hard difficulty won brings 2 more.
        Send(CMD_GAME.SUB_G_SCENE_INFO, new CMD_G_SceneInfo { iDifficulty = 1, iSceneStar = 2 });
        // Adding 2 halves won on difficulty 1 makes 6, which opens the chest: the sprite changes,
        // the spinner shows, and the collider accepts clicks.
        RunUntil(() => chest.labelStar.text == "3/3");
        Assert.Equal("icon_baoxiang1", chest.sprite.spriteName);
        Assert.True(spin.parent.gameObject.activeSelf);
        Host.RunFrame();
        // After one frame the spinner has turned away from identity.
        Assert.NotEqual(Quaternion.identity, spin.localRotation);
        UICamera.Click(chest.gameObject);
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_GetReward { dwUserID = 7, iRewardID = 0 }), Sent(CMD_GAME.MAIN_G_DUPLICATE_EVENT, CMD_GAME.SUB_G_GET_REWARD));

        // Claimed: the next chest wants 12, closed and not clickable.
        Send(CMD_GAME.SUB_G_REWARD_INFO, new CMD_G_GetReward { iRewardID = 0 });
        // Once chest 0 is claimed, the next chest needs 12 halves (6 stars); with only 3 stars its
        // collider is off.
        RunUntil(() => chest.labelStar.text == "3/6");
        Assert.Equal("icon_baoxiang2", chest.sprite.spriteName);
        Assert.False(chest.boxCollider.enabled);
        UICamera.Click(chest.gameObject);
        // The pause gives any stray claim frame time to arrive before frames are counted.
        System.Threading.Thread.Sleep(100);
        Assert.Equal(1, Count(CMD_GAME.SUB_G_GET_REWARD));
        Assert.False(spin.parent.gameObject.activeSelf);
        Assert.False(chest.labelTips.gameObject.activeSelf);

        // Every chest claimed.
        Send(CMD_GAME.SUB_G_REWARD_INFO, new CMD_G_GetReward { iRewardID = 1 });
        // Past the last chest the target reads "--" and the tip label shows.
        RunUntil(() => chest.labelStar.text == "3/--");
        Assert.True(chest.labelTips.gameObject.activeSelf);
    }

    // The server sends a clan frame; frames run until it is stored.
    void Clan<T>(CMD_GAME sub, T data, System.Func<bool> stored) where T : struct
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)sub, Converter.Struct2Bytes(data));
        // The caller passes the condition that shows the frame has been stored.
        RunUntil(stored);
    }

    [Fact]
    public void RelicChestsOpenOncePerKindForHelpersOnly()
    {
        // The clan data, the timed-boss flag and the VIP level are static, so they are reset
        // before the test.
        ClanData.MyData = new ClanData();
        ClanData.m_bTimeBoss = false;
        VIPData.SetVIPInfo(0, 0);
        Clan(CMD_GAME.SUB_G_FIGHTTEAM_BASE, new CMD_G_FightTeamBase { dwFTID = 9 }, () => ClanData.MyData.ClanID == 9);
        Members(m_Server, new CMD_G_FightTeamMember { dwUserID = 8, cNickName = "阿飞" });
        // The helper list is stored under data type 14; here it holds user 8 only.
        Clan(CMD_GAME.SUB_G_FIGHTTEAM_HELP_SUMMON_INFO, new CMD_G_FightTeamHelpSummonInfo { dwHelpSummonID = new uint[] { 8, 0, 0, 0, 0, 0 } }, () => ClanData.MyData.hasData(14));
        RelicRewardEntry[] chests = new RelicRewardEntry[7];
        for (int i = 0; i < 7; i++)
        {
            chests[i] = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/RelicRewardEntry", m_Window).GetComponent<RelicRewardEntry>();
            chests[i].index = i;
        }
        chests[6].type = RelicRewardEntry.TYPE.VIP;
        chests[1].dwPlayer = 8;
        // Setting dwPlayer marks the chest as opened by that member, whose nickname is then shown.
        Assert.Equal("阿飞", chests[1].lbName.text);
        UICamera.Click(chests[1].gameObject);
        Assert.Equal("这个宝箱已经被打开了！", LastToast());
        UICamera.Click(chests[0].gameObject);
        // The player's ID 7 is not in the helper list, so chest 0 is refused.
        Assert.Equal("您没有参加本次挑战，不能打开宝箱", LastToast());

        Clan(CMD_GAME.SUB_G_FIGHTTEAM_HELP_SUMMON_INFO, new CMD_G_FightTeamHelpSummonInfo { dwHelpSummonID = new uint[] { 8, 7, 0, 0, 0, 0 } },
            () => ClanData.MyData.GetData<CMD_G_FightTeamHelpSummonInfo>(14).dwHelpSummonID[1] == 7);
        UICamera.Click(chests[0].gameObject);
        // Once 7 appears at index 1 of the helper list, the claim sends chest 0 with user index 1.
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_FightTeamSummonReward { dwFTID = 9, dwUserID = 7, iChestIndex = 0, iUserIndex = 1 }), Sent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_SUMMON_REWARD));
        Clan(CMD_GAME.SUB_G_FIGHTTEAM_SUMMON_REWARD_INFO, new FightTeamSummonItem { dwUserID = 7, iChestIndex = 0 }, () => ClanData.MyData.hasData(3, 0));
        UICamera.Click(chests[3].gameObject);
        // The stored claim under data type 3 counts as the one normal chest allowed, so chest 3 is
        // refused.
        Assert.Equal("您已经领取了一个普通宝箱", LastToast());
        UICamera.Click(chests[6].gameObject);
        // Chest 6 has the VIP type, and VIP level 0 is refused.
        Assert.Equal("您不是VIP，不能领取VIP宝箱", LastToast());

        // The timed boss keeps its own chests and needs no helper place.
        ClanData.m_bTimeBoss = true;
        UICamera.Click(chests[3].gameObject);
        // The flag is read when the click is handled, so it can be reset right after the click.
        ClanData.m_bTimeBoss = false;
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_FTTimeBossReward { dwUserID = 7, iIndex = 3 }), Sent(CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD));
    }
}
