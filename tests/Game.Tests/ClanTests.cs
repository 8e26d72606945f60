/*
 * Drives the clan windows against a test server. Each test starts with player 7 entering, and the
 * server sends the clan base record and often the member list. Windows are then opened with Open
 * and buttons clicked through UICamera. ClanData.MyData is shared state filled by server messages,
 * so tests wait on it with RunUntil before opening a window that reads it. Assertions check both
 * the labels shown and the frames the client sends back, read through Frame and Count.
 */
using System;
using System.IO;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

public class ClanTests : TestSetup
{
    // The clan's handler and MasterMessage, and a clan of two led by the player.
    public ClanTests() : base(typeof(ClanNetMsg), typeof(MasterMessage))
    {
        // The player becomes user 7, matching dwLeaderID in SendBase, so the player leads the clan
        // unless a test re-enters with another id.
        Enter(m_Server, new CMD_G_MasterData() { dwUserID = 7, iOccupation = 3, iStamina = 50 });
        // A fresh ClanData replaces the static one, so no clan data from an earlier test remains.
        ClanData.MyData = new ClanData();
        SendBase(2);
        // Dialogs are later looked up under the static Unit.goTemp, so it is reset here to stop an
        // object from an earlier test being reused.
        Unit.goTemp = null;
    }

    // The server sends the clan's base record: clan 40, led by 7.
    void SendBase(int members)
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)CMD_GAME.SUB_G_FIGHTTEAM_BASE, Converter.Struct2Bytes(new CMD_G_FightTeamBase() { dwFTID = 40, dwLeaderID = 7, iGrade = 1, nMember = members }));
        // Waits until entry 2 of ClanData shows the member count just sent. This also works on a
        // second call with a new count, as in the full-clan test.
        RunUntil(() => ClanData.MyData.GetData<CMD_G_FightTeamBase>(2).nMember == members);
    }

    // The server sends the two members.
    void Members()
    {
        Members(m_Server, new CMD_G_FightTeamMember() { dwUserID = 7, cNickName = "阿明", iGrade = 30, iContribution = 500 },
            new CMD_G_FightTeamMember() { dwUserID = 8, cNickName = "小红", iGrade = 25, iContribution = 80, iStatus = 2 });
    }

    T Frame<T>(CMD_GAME sub) where T : struct
    {
        // WaitFor gives null when no frame with these codes arrived, and the assert turns that
        // into a failure before the payload is converted.
        Frame f = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)sub);
        Assert.NotNull(f);
        return Converter.Bytes2Struct<T>(f.Payload);
    }

    T Open<T>(string path) where T : MasterWnd
    {
        MasterWnd.Create(path);
        // Two seconds, so that the boss window's repeat guard lets the first fight through.
        Host.RunFor(2.1f);
        return MasterWnd.GetInstance<T>();
    }

    [Fact]
    public void ManageTabAsksForMembersListsThemAndGivesTheLeaderHisButtons()
    {
        ClanViewManage wnd = Open<ClanViewManage>("Clan/ClanViewManage");
        // Opening the manage tab by itself makes the client ask for the member list of clan 40.
        Assert.Equal(40u, Frame<CMD_G_FightTeamQuery>(CMD_GAME.SUB_G_FIGHTTEAM_MEMBER).dwFTID);

        Members();
        RunUntil(() => wnd.pnClip.GetComponentsInChildren<ClanMemberDEntry>().Length == 2);
        ClanMemberDEntry[] rows = wnd.pnClip.GetComponentsInChildren<ClanMemberDEntry>();
        // The member able to fight comes first.
        ClanMemberDEntry able = rows.Single(r => r.getData().dwUserID == 8);
        // Rows go down from y 0 in steps of ClanMemberDEntry.Size.y, so member 8 (iStatus 2) sits
        // at 0 and the leader 7 at -Size.y.
        Assert.Equal(0f, able.transform.localPosition.y);
        Assert.Equal(-ClanMemberDEntry.Size.y, rows.Single(r => r.getData().dwUserID == 7).transform.localPosition.y);
        Assert.Equal("贡献：80", able.lbContribution.text);
        Assert.Equal("[30ff00]可出战[-]", able.lbStatus.text);

        // As leader, the player gets an enabled invite button with the green sprite. The member
        // view in the next test shows a grey sprite and a disabled collider instead.
        Assert.True(wnd.btnInvite.GetComponent<BoxCollider>().enabled);
        Assert.Equal("bt_lv", wnd.btnInvite.target.spriteName);
        UICamera.Click(wnd.btnInvite.gameObject);
        Assert.NotNull(wnd.GetComponentInChildren<ClanDlgInvite>());

        // Dismiss first shows a MessageBox under m_Window, and the disband request for clan 40 is
        // only sent after OK.
        UICamera.Click(wnd.btnDismiss.gameObject);
        MessageBox box = m_Window.GetComponentInChildren<MessageBox>();
        Assert.Equal("[FF8401]解散战队[-]", box.lbTitle.text);
        UICamera.Click(box.btnOK);
        Assert.Equal(40u, Frame<CMD_G_FightTeamQuery>(CMD_GAME.SUB_G_FIGHTTEAM_DISBAND).dwFTID);
    }

    [Fact]
    public void FullClanCannotInviteOrRecruitAndMembersHaveNoLeaderButtons()
    {
        // With 20 members the clan counts as full, so recruiting only shows a toast and opens no
        // dialog.
        SendBase(20);
        Members();
        ClanViewManage wnd = Open<ClanViewManage>("Clan/ClanViewManage");
        Assert.Equal(2, wnd.pnClip.GetComponentsInChildren<ClanMemberDEntry>().Length);
        UICamera.Click(wnd.btnRecruit.gameObject);
        Assert.Equal("你的战队已满员，不能发布招募信息", LastToast());
        Assert.Null(wnd.GetComponentInChildren<ClanDlgRecruit>());

        // Re-entering as user 8 makes the player a plain member of the same clan 40.
        Enter(m_Server, new CMD_G_MasterData() { dwUserID = 8 });
        wnd = Open<ClanViewManage>("Clan/ClanViewManage");
        Assert.False(wnd.btnDismiss.GetComponent<BoxCollider>().enabled);
        Assert.Equal("bt_hui", wnd.btnDismiss.target.spriteName);
        // The members arrived before either window opened, so neither opening sends a member
        // request.
        Assert.Equal(0, Count(CMD_GAME.SUB_G_FIGHTTEAM_MEMBER));
    }

    static ClanScience Entry(UIPanel pnSci, int id)
    {
        // Blessing entries are children of pnSci named by their science id.
        return pnSci.transform.Find(id.ToString()).GetComponent<ClanScience>();
    }

    static bool Shown(UIPanel wnd, int id)
    {
        return Entry(wnd, id).gameObject.activeSelf;
    }

    [Fact]
    public void BlessingsFollowTheChosenArmyAndBlessingRaisesALevel()
    {
        Members();
        // Army 201 at grade 2 is sent so that slot 2 shows it in white while the unowned slots
        // stay grey.
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_ARMY_INFO, Converter.Structs2Bytes(new[] { new CMD_G_ArmyInfo() { iArmyID = 201, iArmyGrade = 2 } }));
        RunUntil(() => PlayerData.MyData.hasData((int)PQT_Data.Army, 201));
        ClanViewScience wnd = Open<ClanViewScience>("Clan/ClanViewScience");
        Assert.Equal("我的贡献值：[e25c00]500[-]", wnd.lbDonate.text);
        ArmySlot[] slots = wnd.pnClip.GetComponentsInChildren<ArmySlot>();
        // Army slots are named by index, and slot 2 holds army 201.
        Assert.Equal(new[] { "0", "1", "2" }, slots.Select(s => s.name));
        Assert.Equal(201, slots[2].Obj.Data.iArmyID);
        Assert.Equal(Color.white, slots[2].Obj.spIcon.color);
        Assert.Equal(Color.grey, slots[1].Obj.spIcon.color);

        // The own class is chosen first: only its personal blessing.
        Assert.True(Shown(wnd.pnSci, 1));
        // With the own class chosen, entries 2 to 5 stay hidden.
        Assert.False(Shown(wnd.pnSci, 2) || Shown(wnd.pnSci, 3) || Shown(wnd.pnSci, 4) || Shown(wnd.pnSci, 5));
        // Choosing army slot 1 highlights it and shows only its blessing, entry 2.
        UICamera.Click(slots[1].gameObject);
        Assert.Equal("win_dikuang2", slots[1].Back.spriteName);
        Assert.True(Shown(wnd.pnSci, 2));
        Assert.False(Shown(wnd.pnSci, 1) || Shown(wnd.pnSci, 3));

        // The science button drops the slot highlight and shows entry 4 without 1, 2 or 5.
        UICamera.Click(wnd.m_BtnScience);
        Assert.Equal("win_dikuang", slots[1].Back.spriteName);
        Assert.True(Shown(wnd.pnSci, 4));
        Assert.False(Shown(wnd.pnSci, 1) || Shown(wnd.pnSci, 2) || Shown(wnd.pnSci, 5));

        UICamera.Click(slots[1].gameObject);
        UICamera.Click(Entry(wnd.pnSci, 2).gameObject);
        // The blessing dialog is created under Unit.goTemp, which is why the constructor resets
        // that field.
        ClanDlgBless dlg = Unit.goTemp.GetComponentInChildren<ClanDlgBless>();
        Assert.Equal("Lv.0/10", dlg.m_lbLevel.text);
        Assert.Equal("消耗100贡献值", dlg.m_lbCost.text);
        // Blessing sends a level-up request for science 2; the shown level changes only once the
        // server answers.
        UICamera.Click(dlg.m_btBless);
        Assert.Equal(2, Frame<CMD_G_FightTeamScienceUp>(CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE).iScienceID);

        // The success answer sets science 2 to grade 1. The dialog and the list entry both redraw,
        // and the cost goes from 100 to 200 contribution.
        m_Server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)CMD_GAME.SUB_G_FIGHTTEAM_SCIENCE_UP_GRADE_SUC, Converter.Struct2Bytes(new NumberScience() { iScienceID = 2, iGrade = 1 }));
        RunUntil(() => dlg.m_lbLevel.text == "Lv.1/10");
        Assert.Equal("Lv.1/10", Entry(wnd.pnSci, 2).lbLevel.text);
        Assert.Equal("消耗200贡献值", dlg.m_lbCost.text);
    }

    [Fact]
    public void TheScienceWindowsOpenWithoutAnError()
    {
        // Console.Error is redirected into a StringWriter so exceptions logged while the windows
        // open can be searched. The finally block restores the writer even if opening throws.
        TextWriter err = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            Open<WndScience>("Clan/WndScience");
            Open<ClanViewScience>("Clan/ClanViewScience");
        }
        finally { Console.SetError(err); }
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void PreviewWithoutAClanShowsTheBlessingsButCannotBless()
    {
        WndScience wnd = Open<WndScience>("Clan/WndScience");
        // In this preview the contribution label is hidden, and the blessing dialog shows the
        // blessing's name but no bless button.
        Assert.False(wnd.lbDonate.gameObject.activeSelf);
        Assert.True(Shown(wnd.pnSci, 1));
        UICamera.Click(Entry(wnd.pnSci, 1).gameObject);
        ClanDlgBless dlg = Unit.goTemp.GetComponentInChildren<ClanDlgBless>();
        Assert.Equal("勇气祝福", dlg.m_lbName.text);
        Assert.False(dlg.m_btBless.activeSelf);
    }

    void SendBoss(CMD_GAME sub, int hp)
    {
        // The boss is at 600 of 1000 HP with 3600 seconds left. Member 8 did 150 damage and member
        // 7 did 250, and the unused slots of the six-entry arrays are zero.
        CMD_G_FTTimeBossFightInfo info = new CMD_G_FTTimeBossFightInfo()
        {
            iBossID = 1, iBossMaxHP = 1000, iCurrentHP = hp, iFTBossTime = 3600, iFTContribute = 30, iFTFood = 50,
            iFightNum = 1, iMemberCount = 3, dwUserID = new uint[] { 8, 7, 0, 0, 0, 0 }, iHurt = new int[] { 150, 250, 0, 0, 0, 0 },
        };
        m_Server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)sub, Converter.Struct2Bytes(info));
        // Entry 15 of ClanData holds the boss info. Waiting on the HP confirms that this exact
        // message was stored.
        RunUntil(() => ClanData.MyData.GetData<CMD_G_FTTimeBossFightInfo>(15).iCurrentHP == hp);
    }

    [Fact]
    public void TimeBossShowsTheBossAndRankingAndFights()
    {
        Members();
        SendBoss(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_INFO, 600);
        ClanWndTimeBoss wnd = Open<ClanWndTimeBoss>("WndClanTimeBossBattle");
        Assert.Equal("魔神", wnd.m_lbName.text);
        Assert.Equal("mo51", wnd.m_spHead.atlas.name);
        // The 3600 seconds read as 00:59:57 after the time spent running frames in the waits and
        // in Open.
        Assert.Equal("魔神在00:59:57后逃离", wnd.m_lbTimeLeft.text);
        Assert.Equal("攻击+5%    生命+120\n", wnd.m_lbAttrAdd.text);
        Assert.Equal("你已获得50战队粮食,30战队贡献度", wnd.m_lbRewardInfo.text);
        Assert.Equal("600/1000", wnd.m_hpBar.m_lbHP.text);
        Assert.Equal(new[] { "1", "2" }, wnd.m_goRankList.GetComponentsInChildren<WorldBossRankingList>().Select(r => r.name).OrderBy(n => n));
        Assert.Equal("250", wnd.m_lbMyHurtValue.text);
        // The player's 250 damage against the boss's 1000 max HP gives 25.00%.
        Assert.Equal("25.00%", wnd.m_lbMyHurtPercent.text);
        Assert.False(wnd.m_lbBattleCD.gameObject.activeSelf);

        // Two quick clicks send only one fight request, as the count check confirms.
        UICamera.Click(wnd.m_btBattle);
        UICamera.Click(wnd.m_btBattle);
        Assert.Equal(7u, Frame<CMD_G_FTTimeBossFight>(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT).dwUserID);
        Assert.Equal(1, Count(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT));

        // The answer redraws the ranking without doubling it.
        SendBoss(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_RETURN, 400);
        // Twenty frames give the ranking redraw time to finish before its rows are counted.
        Host.RunFrames(20);
        Assert.Equal("400/1000", wnd.m_hpBar.m_lbHP.text);
        Assert.Equal(2, wnd.m_goRankList.GetComponentsInChildren<WorldBossRankingList>().Length);

        // The reward chests open over the boss, which comes back when they close.
        SendChest(8, 0);
        UICamera.Click(wnd.transform.Find("Button - ClanTimeBossReward").gameObject);
        Assert.Equal("WndClanTimeBossReward", MasterWnd.Wnd.name);
        // There are twelve chest entries, and chest 0 shows the name of member 8, who opened it.
        RelicRewardEntry[] chests = MasterWnd.Wnd.GetComponentsInChildren<RelicRewardEntry>();
        Assert.Equal(12, chests.Length);
        Assert.Equal("小红", chests[0].lbName.text);
        // Chest 7 is a VIP chest and this player is not VIP, so the click only shows a toast.
        UICamera.Click(chests[7].gameObject);
        Assert.Equal("您不是VIP，不能领取VIP宝箱", LastToast());
        UICamera.Click(chests[3].gameObject);
        Assert.Equal(3, Frame<CMD_G_FTTimeBossReward>(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD).iIndex);
        // The answer names the player on the chest.
        SendChest(7, 3);
        Assert.Equal("阿明", chests[3].lbName.text);
        // Closing the reward window brings the boss window back after half a second of frames.
        MasterWnd.Wnd.OnButtonExit(null);
        Host.RunFor(0.5f);
        Assert.NotNull(MasterWnd.GetInstance<ClanWndTimeBoss>());
    }

    // The server sends a timed boss chest opened by a member; frames run until it is stored.
    void SendChest(uint user, int chest)
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD_INFO, Converter.Struct2Bytes(new FightTeamSummonItem { dwUserID = user, iChestIndex = chest }));
        // The chest is stored under the TimeBossInfo data type at its own index. The wait ends
        // once that entry carries the sender's user id.
        RunUntil(() => ClanData.MyData.GetData<FightTeamSummonItem>((int)FightTeamDataType.TimeBossInfo, chest).dwUserID == user);
    }

    [Fact]
    public void ReviveDuringTheCooldownCostsStaminaAfterAConfirm()
    {
        Members();
        SendBoss(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT_INFO, 600);
        // Cooldown type 8 ends 125 seconds from now, on the scale of
        // GlobalMethod.CalcTotalSeconds, so the countdown starts at 02:0x.
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_COOLDOWN_INFO,
            Converter.Structs2Bytes(new[] { new CMD_G_CooldownData() { iCDType = 8, leftTime = GlobalMethod.CalcTotalSeconds(DateTime.Now) + 125 } }));
        // Cooldowns are stored in PlayerData under type 14, keyed by cooldown type.
        RunUntil(() => PlayerData.MyData.hasData(14, 8));
        ClanWndTimeBoss wnd = Open<ClanWndTimeBoss>("WndClanTimeBossBattle");
        Assert.StartsWith("复活剩余时间：02:0", wnd.m_lbBattleCD.text);
        // During the cooldown, fighting first asks to spend 20 stamina, and no fight frame goes
        // out until OK is clicked.
        UICamera.Click(wnd.m_btBattle);
        MessageBox box = m_Window.GetComponentInChildren<MessageBox>();
        Assert.Equal("是否消耗20点体力，复活出击？", box.lbText.text);
        Assert.Equal(0, Count(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT));
        UICamera.Click(box.btnOK);
        Assert.Equal(7u, Frame<CMD_G_FTTimeBossFight>(CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_FIGHT).dwUserID);
    }
}
