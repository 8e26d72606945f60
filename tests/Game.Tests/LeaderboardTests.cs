/*
 * Tests the leaderboard window and its row components against a fake game server. Each row's
 * SetData fills its labels and rank digits, and a click on the row opens UIFloatMenu, whose items
 * send view, friend, challenge or reward frames. The constructor enters as user 77 with grade 20
 * and 30 diamonds, clears the friend list and opens WndLeaderboard, so that rows can be added
 * under MasterWnd.Wnd. Server frames arrive on the socket and are only handled during frames. For
 * that reason, Status and Cooldown push server state and run frames until PlayerData holds it, and
 * Sent waits for a client frame on the ranking main id and returns its payload.
 */
using System;
using System.Linq;
using System.Text;
using Servers;
using UnityEngine;
using Xunit;

public class LeaderboardTests : TestSetup
{
    /// <summary>
    /// The listed handler types are the ones that receive ranking, team-dungeon and master frames
    /// from m_Server during these tests.
    /// </summary>
    public LeaderboardTests() : base(typeof(TopNetMsg), typeof(TeamDuplicateNetMsg), typeof(MasterMessage))
    {
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
        Enter(m_Server, new CMD_G_MasterData { dwUserID = 77, iGrade = 20, iDiamond = 30 });
        // The friend list is static, and an empty list keeps the add-friend item enabled for row 9
        // until the friend push later on.
        SocialData.mFriends.Clear();
        MasterWnd.Create("Leaderboard/WndLeaderboard");
    }

    // A row as the leaderboard list adds it.
    static T Row<T>() where T : Component
    {
        // The prefab is named after the component type, so Row<LBLevelItem> loads
        // DynamicPrefabs/Leaderboard/LBLevelItem under the open window.
        return AssetBundleLoader.AddChild("DynamicPrefabs/Leaderboard/" + typeof(T).Name, MasterWnd.Wnd.gameObject).GetComponent<T>();
    }

    static bool Pick(string item)
    {
        // The menu items are children found by their label text; Pick returns whether the item's
        // collider is enabled after the click, and the tests read false as "unavailable".
        Collider col = UIFloatMenu.Instance.transform.Find(item).GetComponent<Collider>();
        UICamera.Click(col.gameObject);
        return col.enabled;
    }

    byte[] Sent(CMD_GAME sub)
    {
        return m_Server.WaitFor((uint)CMD_GAME.MAIN_G_TOP_ENV, (uint)sub).Payload;
    }

    /// <summary>The server sends the plunder ranking's reward state; frames run until it is stored.</summary>
    void Status(CMD_GAME sub, byte state)
    {
        CMD_G_RankingListStatus status = new CMD_G_RankingListStatus { iType = ENUM_RANKING_LIST_TYPE.PLUNDER, iRewardStaus = state };
        m_Server.Send((uint)CMD_GAME.MAIN_G_TOP_ENV, (uint)sub, Converter.Struct2Bytes(status));
        // Waits until the stored status under [main id, PLUNDER] equals the struct that was sent,
        // field by field.
        RunUntil(() => status.Equals(PlayerData.MyData[(int)CMD_GAME.MAIN_G_TOP_ENV, (int)ENUM_RANKING_LIST_TYPE.PLUNDER]));
    }

    // The server sends the challenge cooldown's end time; frames run until it is stored.
    void Cooldown(CMD_GAME sub, long leftTime)
    {
        CMD_G_CooldownData cd = new CMD_G_CooldownData { iCDType = (int)ENUM_COOLDOWN.TOP_CHALLENGE_CLEARCD, leftTime = leftTime };
        // A SUB_G_CD_DATA cooldown comes on the city-event main id and any other sub id on the
        // sync main id; both are sent as an array of one.
        m_Server.Send((uint)(sub == CMD_GAME.SUB_G_CD_DATA ? CMD_GAME.MAIN_G_MASTER_EVENT_CITY : CMD_GAME.MAIN_G_SYNC_DATA), (uint)sub, Converter.Structs2Bytes(new[] { cd }));
        // The cooldown is stored under data type 14, keyed by its cooldown type.
        RunUntil(() => PlayerData.MyData.GetData<CMD_G_CooldownData>(14, cd.iCDType).Equals(cd));
    }

    static string Digits(ArtDigits digits)
    {
        // Joins the names of the active digit sprites in child order; for example, rank index 11
        // is shown as 12, giving "num_1num_2".
        return string.Concat(digits.GetComponentsInChildren<UISprite>().Where(s => s.gameObject.activeSelf).Select(s => s.spriteName));
    }

    [Fact]
    public void RowsShowTheirDataAndTheMenuViewsOrAddsAFriend()
    {
        LBLevelItem level = Row<LBLevelItem>();
        level.SetData(9, 0, "Bob", 30, 1, 999, "Wolves");
        // The second SetData argument is a zero-based rank: 0 shows as 1 and gets the win_1 badge,
        // while rank 11 gets no badge.
        Assert.Equal("num_1", Digits(level.m_adRank));
        Assert.True(level.m_SpBadge.gameObject.activeSelf);
        Assert.Equal("win_1", level.m_SpBadge.spriteName);
        // The level is shown in [ffe326] and the other fields in [412100]; occupation 1 is shown
        // as its class name.
        Assert.Equal(new[] { "[412100]Bob[-]", "[ffe326]30[-]", "[412100]战士[-]", "[412100]999[-]", "[412100]Wolves[-]" },
            new[] { level.m_lbNickName.text, level.m_lbLevel.text, level.m_lbClass.text, level.m_lbPower.text, level.m_lbTeamName.text });
        LBTeamItem team = Row<LBTeamItem>();
        team.SetData(3, 11, "Ann", 12, "Wolves", 5000);
        Assert.Equal("num_1num_2", Digits(team.m_adRank));
        Assert.False(team.m_SpBadge.gameObject.activeSelf);

        UICamera.Click(level.gameObject);
        Assert.True(UIFloatMenu.Instance.IsOpen);
        Pick("查看");
        Assert.False(UIFloatMenu.Instance.IsOpen);
        // Viewing closes the menu and sends the player's own id 77 together with the row's id 9.
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_ViewUser { dwUserID = 77, dwDstUserID = 9 }), Sent(CMD_GAME.SUB_G_TOP_VIEW_USER));

        UICamera.Click(level.gameObject);
        Assert.True(Pick("加为好友"));
        byte[] request = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_FRIEND_EVENT, (uint)CMD_GAME.SUB_G_FRIEND_REQUEST).Payload;
        // The request's nickname is read as UTF-8 from byte 8, and a zero byte follows it.
        Assert.Equal("Bob", Encoding.UTF8.GetString(request, 8, 3));
        Assert.Equal(0, request[11]);

        // Not on one's own row, nor for a friend.
        LBPowerItem mine = Row<LBPowerItem>();
        mine.SetData(77, 1, "Me", 20, 1, 800, "");
        UICamera.Click(mine.gameObject);
        // The add-friend item is disabled on the player's own row (id 77), and after the server
        // pushes id 9 as a friend it is disabled on row 9 too.
        Assert.False(Pick("加为好友"));
        m_Server.Send((uint)CMD_GAME.MAIN_G_FRIEND_EVENT, (uint)CMD_GAME.SUB_G_FRIEND_PUSH, Converter.Struct2Bytes(new CMD_G_FriendData { dwF_UID = 9 }));
        RunUntil(() => SocialData.IsFriend(9));
        UICamera.Click(level.gameObject);
        Assert.False(Pick("加为好友"));
    }

    [Fact]
    public void ChallengesAreRefusedAsTheCodeSays()
    {
        LBChainItem chain = Row<LBChainItem>();
        chain.SetData(9, 4, 12, 1, 25, "Bob", 700);
        // The third SetData argument is the chain count shown in the row.
        Assert.Equal("[ffe326]12[-]", chain.m_lbChain.text);
        UICamera.Click(chain.gameObject);
        Pick("挑战");
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_TOPCHALLENGE { dwUserID = 77, dwDstUserID = 9 }), Sent(CMD_GAME.SUB_G_TOP_CHALLENGE));

        LBArenaItem mine = Row<LBArenaItem>();
        mine.SetData(77, 0, 3, 1, 20, "Me", 800);
        UICamera.Click(mine.gameObject);
        Assert.False(Pick("挑战"));
        // SendMessage calls Challenge directly, past the disabled menu item, which gives the
        // cannot-challenge-self toast.
        mine.SendMessage("Challenge");
        // The cooldown ends 100 s after now in CalcTotalSeconds units, so the challenge from row 9
        // is refused with the time left.
        Cooldown(CMD_GAME.SUB_G_COOLDOWN_INFO, GlobalMethod.CalcTotalSeconds(DateTime.Now) + 100);
        LBChainItem.Challenge(9);
        string[] toasts = Toasts();
        Assert.Equal("对不起，您不能够挑战自己。", toasts[0]);
        Assert.StartsWith("挑战冷却中，剩余时间：", toasts[1]);
        // Exactly two toasts appear, and neither refused path sends a frame.
        Assert.Equal(2, toasts.Length);

        // Skipping the cooldown costs diamonds: 50 is more than the 30 the player has.
        Cooldown(CMD_GAME.SUB_G_CD_DATA, 0);
        // The second argument is the diamond cost as a negative number: 50 is more than the 30
        // held, so a message box opens instead of a frame being sent; 20 is affordable and is sent
        // as -20.
        LBArenaItem.Challenge(9, -50);
        Assert.NotNull(m_Window.GetComponentInChildren<MessageBox>());
        LBArenaItem.Challenge(9, -20);
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_TOP_PVP_CHALLENGE { dwUserID = 77, dwDstUserID = 9, iDiamond = -20 }),
            Sent(CMD_GAME.SUB_G_TOP_ARENA_CHALLENGE));
        // Only the chain challenge and the affordable arena challenge reach the server.
        Assert.Equal(2, m_Server.Received.Length);
    }

    [Fact]
    public void PlunderRowsCarryTheRanksReward()
    {
        // The reward status must be stored before the row is made, because SetData reads it.
        Status(CMD_GAME.SUB_G_RANKINGLIST_INFO, (byte)ENUM_RANKING_LIST_AWARD_STAUS.GOT_AWARD);
        LBPlunderItem mine = Row<LBPlunderItem>();
        mine.SetData(77, 0, "Me", 20, 1, 321, "Wolves");
        LeaderboardItemSlot slot = mine.GetComponentInChildren<LeaderboardItemSlot>();
        // The player's own row at rank 0 carries item 5201, and gd_436 is the icon it shows once
        // the reward has been claimed.
        Assert.Equal(5201, slot.Obj.Data.iID);
        Assert.Equal("gd_436", slot.Obj.spIcon.spriteName);
        UICamera.Click(slot.gameObject);
        // The clicked slot is remembered statically, so the server's reward reply can update that
        // slot.
        Assert.Same(slot, LeaderboardItemSlot.mObjGetReward);
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_TopReward { dwUserID = 77, iType = (int)ENUM_RANKING_LIST_TYPE.PLUNDER }), Sent(CMD_GAME.SUB_G_TOP_REWARD));

        LBPlunderItem other = Row<LBPlunderItem>();
        other.SetData(9, 1, "Bob", 20, 1, 300, "Wolves");
        LeaderboardItemSlot otherSlot = other.GetComponentInChildren<LeaderboardItemSlot>();
        Assert.NotEqual("gd_436", otherSlot.Obj.spIcon.spriteName);
        UICamera.Click(otherSlot.gameObject);
        // A slot on another player's row only opens the item tip.
        Assert.Contains("幸运草", GameObject.Find("ItemTip(Clone)").GetComponentInChildren<UILabel>().text);

        // No reward below the third place.
        LBPlunderItem fourth = Row<LBPlunderItem>();
        fourth.SetData(8, 3, "Cy", 20, 1, 200, "Wolves");
        // Rank index 3 is fourth place, and SetData adds no reward slot for it.
        Assert.Null(fourth.GetComponentInChildren<LeaderboardItemSlot>());
    }

    [Fact]
    public void TheRewardReplyMarksTheClaimingSlotClaimed()
    {
        Status(CMD_GAME.SUB_G_RANKINGLIST_INFO, 0);
        LBPlunderItem mine = Row<LBPlunderItem>();
        mine.SetData(77, 0, "Me", 20, 1, 321, "Wolves");
        LeaderboardItemSlot slot = mine.GetComponentInChildren<LeaderboardItemSlot>();
        // The icon is taken once before the reply arrives, so the reply is shown to change this
        // same sprite.
        UISprite icon = slot.Obj.transform.Find("Icon").GetComponent<UISprite>();
        Assert.NotEqual("gd_436", icon.spriteName);
        UICamera.Click(slot.gameObject);
        Sent(CMD_GAME.SUB_G_TOP_REWARD);
        // SUB_G_TOP_REWARD_SUC with GOT_AWARD switches the remembered slot to the claimed icon.
        Status(CMD_GAME.SUB_G_TOP_REWARD_SUC, (byte)ENUM_RANKING_LIST_AWARD_STAUS.GOT_AWARD);
        Assert.Equal("gd_436", icon.spriteName);

        // The claimed state is kept: the row made again shows it.
        mine = Row<LBPlunderItem>();
        mine.SetData(77, 0, "Me", 20, 1, 321, "Wolves");
        // The claimed state is read from PlayerData, so a row rebuilt later also shows gd_436.
        Assert.Equal("gd_436", mine.GetComponentInChildren<LeaderboardItemSlot>().Obj.spIcon.spriteName);
    }

    [Fact]
    public void TabsSwitchTheListAndCloseTheMenu()
    {
        WndLeaderboard wnd = (WndLeaderboard)MasterWnd.Wnd;
        LBTabButton[] tabs = wnd.GetComponentsInChildren<LBTabButton>();
        // The tab sprites are set only after a frame has run.
        Host.RunFrame();
        // The selected tab uses bt_cheng, the others bt_lv, and only the selected tab's list is
        // active.
        Assert.Equal("bt_cheng", tabs[0].transform.Find("Background").GetComponent<UISprite>().spriteName);
        Assert.Equal(new[] { wnd.m_Lists[0] }, wnd.m_Lists.Where(l => l.activeSelf));

        LBLevelItem row = Row<LBLevelItem>();
        row.SetData(9, 0, "Bob", 30, 1, 999, "Wolves");
        UICamera.Click(row.gameObject);
        // The row click opens the float menu first, so the test can show that switching tabs
        // closes it.
        UICamera.Click(tabs[1].gameObject);
        Assert.Equal("bt_lv", tabs[0].transform.Find("Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("bt_cheng", tabs[1].transform.Find("Background").GetComponent<UISprite>().spriteName);
        Assert.Equal(new[] { false, true, false }, wnd.m_Lists.Take(3).Select(l => l.activeSelf).ToArray());
        Assert.False(UIFloatMenu.Instance.IsOpen);
    }

    [Fact]
    public void RankShowsItsNameAndIcon()
    {
        G_RankStatus status = new G_RankStatus();
        // GetRankStatus fills the status for rank 3 and returns true when that rank exists in the
        // table; Init then shows its name and icon.
        Assert.True(ScriptInfo.GetRankStatus(3, ref status));
        GameObject go = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/Rank", m_Window);
        go.GetComponent<Rank>().Init(status);
        Assert.Equal("百夫长", go.GetComponentInChildren<UILabel>().text);
        Assert.Equal("icon_junxian", go.GetComponentInChildren<UISprite>().spriteName);
    }
}
