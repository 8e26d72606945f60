/*
 * Exercises the team-dungeon screens against m_Server. Each test sends server frames, runs frames
 * until a static store such as TeamDuplicateData changes, clicks the UI widgets, then decodes the
 * frame the client sent back. The constructor resets that static state because it outlives each
 * test. Afterwards the player is user 7 at grade 12 with 20 stamina and two reward runs, scene 0
 * has only difficulty 0 open, scene 1 has both, and scene 2 is unknown. SendRoom pushes a room and
 * waits for it to be stored, and Frame reads the client's request.
 */
using System;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

public class TeamDungeonTests : TestSetup
{
    // The team dungeon's handler, and a player with two dungeons open.
    public TeamDungeonTests() : base(typeof(TeamDuplicateNetMsg), typeof(ClanNetMsg))
    {
        // Grade 12 and stamina 20 pass the join checks; RoomListRowsJoinOrTellWhyNot lowers them
        // to stamina 5 and grade 9 to see the refusals.
        Enter(m_Server, new CMD_G_MasterData() { dwUserID = 7, iGrade = 12, iStamina = 20 });
        TeamDuplicateData.mRoomState = TeamRoomEnum.EMPTY;
        TeamDuplicateData.mRewardCount = 2;
        TeamDuplicateData.mScenesInfo.Clear();
        // iDifficulty holds one flag per difficulty, 1 meaning open; a room in scene 2 finds no
        // entry here and is refused as a closed scene.
        TeamDuplicateData.mScenesInfo.Add(0, new TeamDuplicateSceneData(new CMD_G_TeamDuplicateSceneInfo() { iSceneID = 0, iDifficulty = new int[] { 1, 0 } }));
        TeamDuplicateData.mScenesInfo.Add(1, new TeamDuplicateSceneData(new CMD_G_TeamDuplicateSceneInfo() { iSceneID = 1, iDifficulty = new int[] { 1, 1 } }));
        SocialData.mFriends.Clear();
    }

    T Frame<T>(CMD_GAME sub) where T : struct
    {
        // Blocks until the client has sent a frame with this main and sub command, then reads its
        // payload as the request struct T.
        Frame f = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_TEAM_DUPLICATE, (uint)sub);
        Assert.NotNull(f);
        return Converter.Bytes2Struct<T>(f.Payload);
    }

    MessageBox Box()
    {
        return m_Window.GetComponentInChildren<MessageBox>();
    }

    // Seat 0 is the owner (7), seat 1 a ready member, seat 2 empty.
    void SendRoom(int roomID, int scene, int difficulty, uint owner, params uint[] users)
    {
        CMD_G_TeamDuplicateRoomInfo info = new CMD_G_TeamDuplicateRoomInfo()
        {
            iRoomID = roomID, iSceneID = scene, iDifficulty = difficulty, dwOwnerID = owner,
            iStatus = new int[] { 0, 7, 0 }, UserInfo = new CMD_G_TeamDuplicateUserInfo[3],
        };
        for (int i = 0; i < 3; i++)
        {
            // Seats past the given users get user ID 0, which is an empty seat.
            uint id = i < users.Length ? users[i] : 0;
            // iFightingPower is 1500 plus the seat index, so seat 0 shows 1500 and seat 1 shows
            // 1501; user 7 gets one name and every other ID the other.
            info.UserInfo[i] = new CMD_G_TeamDuplicateUserInfo() { dwUserID = id, cUserName = Text(id == 7 ? "阿明" : "小红", 32), iGrade = 12, iOccupation = 3, iFightingPower = 1500 + i, iEquipedElm = 2 };
        }
        // Cleared first, so the RunUntil below waits for the room info just sent rather than
        // returning on the previous room.
        TeamDuplicateData.mTeamRoomData = null;
        m_Server.Send((uint)CMD_GAME.MAIN_G_TEAM_DUPLICATE, (uint)CMD_GAME.SUB_G_TEAMDUPLICATE_ROOMINFO, Converter.Struct2Bytes(info));
        RunUntil(() => TeamDuplicateData.mTeamRoomData != null);
    }

    [Fact]
    public void SceneRowChoosesAnOpenDifficultyAndCreatesOrMovesTheRoom()
    {
        TeamSceneList row = null;
        // The row gets its own open-flags array {1, 1}, so both difficulty buttons are shown.
        TeamSceneList.Create(m_Window, 0, 0, new int[] { 1, 1 }, (go) => row = go.GetComponent<TeamSceneList>());
        Host.RunFrame();
        Assert.Equal("[692A00]幽暗森林[-]", row.mLabelName.text);
        Assert.Equal("[FFEEAC]LV.10[-][00FF00](普通)[-]", row.mLabelGrade.text);

        // Choosing difficulty 1 relabels the grade line and swaps the button sprites: the chosen
        // button takes its difficulty's sprite, the other the unselected one.
        UICamera.Click(row.mButtonDifficulty[1]);
        Assert.Equal("[FFEEAC]LV.20[-][FFFF00](精英)[-]", row.mLabelGrade.text);
        Assert.Equal("bt_jingying", row.mButtonDifficulty[1].transform.Find("Background").GetComponent<UISprite>().spriteName);
        Assert.Equal("bt_weixuanzhogn", row.mButtonDifficulty[0].transform.Find("Background").GetComponent<UISprite>().spriteName);

        // With mRoomState EMPTY a row click sends CREATEROOM with the chosen difficulty and sets
        // the state to CREATE.
        UICamera.Click(row.gameObject);
        CMD_G_TeamDuplicateCreateRoom create = Frame<CMD_G_TeamDuplicateCreateRoom>(CMD_GAME.SUB_G_TEAMDUPLICATE_CREATEROOM);
        Assert.Equal(7u, create.dwUserID);
        Assert.Equal(1, create.iDifficulty);
        Assert.Equal(TeamRoomEnum.CREATE, TeamDuplicateData.mRoomState);

        // In a room, the owner's pick moves the room instead.
        TeamDuplicateData.mRoomState = TeamRoomEnum.SCENE_CHANGE;
        // Same row and difficulty, but the SCENE_CHANGE state makes the click send CHANGEROOMINFO
        // with scene 0 and difficulty 1 instead of a create.
        UICamera.Click(row.gameObject);
        CMD_G_TeamDuplicateChangeRoomInfo change = Frame<CMD_G_TeamDuplicateChangeRoomInfo>(CMD_GAME.SUB_G_TEAMDUPLICATE_CHANGEROOMINFO);
        Assert.Equal(0, change.iSceneID);
        Assert.Equal(1, change.iDifficulty);
    }

    [Fact]
    public void LockedDifficultyHasNoButtonAndNoRewardRunsAsksFirst()
    {
        TeamSceneList row = null;
        // Scene 1 with flags {1, 0}: difficulty 1 is closed, so its button is inactive.
        TeamSceneList.Create(m_Window, 1, 0, new int[] { 1, 0 }, (go) => row = go.GetComponent<TeamSceneList>());
        Host.RunFrame();
        Assert.Equal("[692A00]熔岩洞窟[-]", row.mLabelName.text);
        Assert.False(row.mButtonDifficulty[1].activeSelf);

        // With no reward runs left a click only opens the confirm box; no create is sent until OK,
        // so none is counted before it.
        TeamDuplicateData.mRewardCount = 0;
        UICamera.Click(row.gameObject);
        Assert.Equal(0, Count(CMD_GAME.SUB_G_TEAMDUPLICATE_CREATEROOM));
        Assert.Equal("奖励次数不足，无法获得奖励，是否创建？", Box().lbText.text);
        UICamera.Click(Box().btnOK);
        Assert.Equal(1, Frame<CMD_G_TeamDuplicateCreateRoom>(CMD_GAME.SUB_G_TEAMDUPLICATE_CREATEROOM).iSceneID);
    }

    [Fact]
    public void RoomListRowsJoinOrTellWhyNot()
    {
        WndBase.Create("TeamDuplicate/PanelTeamMap", m_Window, null);
        PanelTeamMap map = WndBase.GetInstance<PanelTeamMap>();
        // Three rooms, one per join outcome: room 5 (scene 0, difficulty 0) can be joined, room 6
        // asks for scene 0's closed difficulty 1, and room 8 lies in scene 2, which the
        // constructor never added.
        m_Server.Send((uint)CMD_GAME.MAIN_G_TEAM_DUPLICATE, (uint)CMD_GAME.SUB_G_TEAMDUPLICATE_ROOMLIST, Converter.Structs2Bytes(new CMD_G_TeamDuplicateRoom[]
        {
            new CMD_G_TeamDuplicateRoom() { iRoomID = 5, iSceneID = 0, iDifficulty = 0, iCount = 1 },
            new CMD_G_TeamDuplicateRoom() { iRoomID = 6, iSceneID = 0, iDifficulty = 1, iCount = 2 },
            new CMD_G_TeamDuplicateRoom() { iRoomID = 8, iSceneID = 2, iDifficulty = 0, iCount = 2 },
        }));
        RunUntil(() => map.mRoomList.transform.childCount == 3);
        TeamRoomList[] rows = map.mRoomList.GetComponentsInChildren<TeamRoomList>();
        Assert.Equal("NO.5  [692A00]幽暗森林[-](1/3)", rows[0].mLabelName.text);
        Assert.Equal(-80f, rows[1].transform.localPosition.y);
        UICamera.Click(rows[0].gameObject);
        Assert.Equal(5, Frame<CMD_G_TeamDuplicateAddRoom>(CMD_GAME.SUB_G_TEAMDUPLICATE_ADDROOM).iRoomID);
        Assert.Equal(TeamRoomEnum.JOIN, TeamDuplicateData.mRoomState);

        // Each refusal only shows a toast and sends nothing, as the ADDROOM count of 1 after them
        // confirms.
        UICamera.Click(rows[1].gameObject);
        Assert.Equal("该场景难度您尚未开启", LastToast());
        UICamera.Click(rows[2].gameObject);
        Assert.Equal("该场景您尚未开启", LastToast());
        // Master resends the master data, here with 5 stamina, so room 5 now fails on stamina
        // alone.
        Master(m_Server, new CMD_G_MasterData() { dwUserID = 7, iGrade = 12, iStamina = 5 });
        UICamera.Click(rows[0].gameObject);
        Assert.Equal("体力不足", LastToast());
        Master(m_Server, new CMD_G_MasterData() { dwUserID = 7, iGrade = 9, iStamina = 20 });
        UICamera.Click(rows[0].gameObject);
        Assert.Equal("等级不足", LastToast());
        Assert.Equal(1, Count(CMD_GAME.SUB_G_TEAMDUPLICATE_ADDROOM));

        // With no reward runs left, joining asks first.
        Master(m_Server, new CMD_G_MasterData() { dwUserID = 7, iGrade = 12, iStamina = 20 });
        // FIGHTINGTIMES carries the remaining reward runs as a 4-byte int; 0 makes a join ask
        // first, as the create did in the test above.
        m_Server.Send((uint)CMD_GAME.MAIN_G_TEAM_DUPLICATE, (uint)CMD_GAME.SUB_G_TEAMDUPLICATE_FIGHTINGTIMES, BitConverter.GetBytes(0));
        RunUntil(() => TeamDuplicateData.mRewardCount == 0);
        UICamera.Click(rows[0].gameObject);
        Assert.Equal("奖励次数不足，无法获得奖励，是否进入？", Box().lbText.text);
        UICamera.Click(Box().btnOK);
        RunUntil(() => Count(CMD_GAME.SUB_G_TEAMDUPLICATE_ADDROOM) == 2);
        Assert.Equal(2, Count(CMD_GAME.SUB_G_TEAMDUPLICATE_ADDROOM));
    }

    [Fact]
    public void RoomInfoOpensTheRoomWhoseOwnerMovesItThroughTheMap()
    {
        // Room 9 in scene 0 is owned by user 7, so this player is the owner and mIsRoomOnwer is
        // set.
        SendRoom(9, 0, 0, 7, 7, 8);
        Assert.True(TeamDuplicateData.mTeamRoomData.mIsRoomOnwer);
        PanelTeamRoom room = WndBase.GetInstance<PanelTeamRoom>();
        Host.RunFrame();
        TeamRoomInfo header = room.mRoomInfo;
        Assert.Equal("NO.9  [692A00]幽暗森林[-]", header.mLabelName.text);
        // The tips label shows only for the owner; it hides below once user 8 owns the room.
        Assert.True(header.mLabelTips.gameObject.activeSelf);
        Assert.Equal(2, header.mDropList.transform.childCount);

        // The owner's scene button sets SCENE_CHANGE and opens PanelTeamMap inside the room panel,
        // which lists the two scenes in mScenesInfo.
        UICamera.Click(header.mButtonScene);
        Assert.Equal(TeamRoomEnum.SCENE_CHANGE, TeamDuplicateData.mRoomState);
        PanelTeamMap map = room.transform.Find("PanelTeamMap").GetComponent<PanelTeamMap>();
        Host.RunFrame();
        Assert.Equal(2, map.mSceneList.transform.childCount);
        // Because the state is SCENE_CHANGE, picking the second scene sends CHANGEROOMINFO for
        // scene 1 instead of creating a room.
        UICamera.Click(map.mSceneList.transform.GetChild(1).gameObject);
        Assert.Equal(1, Frame<CMD_G_TeamDuplicateChangeRoomInfo>(CMD_GAME.SUB_G_TEAMDUPLICATE_CHANGEROOMINFO).iSceneID);

        // The new room info closes the map and redraws the room.
        SendRoom(9, 1, 0, 7, 7, 8);
        Host.RunFrame();
        // Unity's == treats a destroyed object as null while the reference itself is still set, so
        // Assert.Null would fail; the other == null checks rely on the same rule.
        Assert.True(map == null);
        Assert.Equal(TeamRoomEnum.EMPTY, TeamDuplicateData.mRoomState);
        Assert.Equal("NO.9  [692A00]熔岩洞窟[-]", header.mLabelName.text);
        Assert.Same(room, WndBase.GetInstance<PanelTeamRoom>());

        // Once the room has passed to another owner, the scene button opens nothing.
        SendRoom(9, 1, 0, 8, 7, 8);
        Host.RunFrame();
        Assert.False(header.mLabelTips.gameObject.activeSelf);
        // For a non-owner the click leaves the state EMPTY, so no map opens.
        UICamera.Click(header.mButtonScene);
        Assert.Equal(TeamRoomEnum.EMPTY, TeamDuplicateData.mRoomState);
    }

    TeamUserSlot[] Seats()
    {
        // Runs a frame first so the room panel has laid out its seats from the latest room info.
        Host.RunFrame();
        return WndBase.GetInstance<PanelTeamRoom>().mSlots;
    }

    [Fact]
    public void SeatsShowTheMembersAndADragSwapsPlaces()
    {
        SendRoom(9, 0, 0, 7, 7, 8);
        TeamUserSlot[] seats = Seats();
        Assert.Equal("阿明", seats[0].mLabelName.text);
        Assert.Equal("战斗力:1500", seats[0].mLabelPowerValue.text);
        // Seat 0's badge marks the owner and seat 1's the ready state that SendRoom sets.
        Assert.Equal("房主", seats[0].mGoStatus.transform.Find("Label").GetComponent<UILabel>().text);
        Assert.Equal("准备", seats[1].mGoStatus.transform.Find("Label").GetComponent<UILabel>().text);
        Assert.Equal("win_lantiao", seats[1].mGoStatus.transform.Find("Background").GetComponent<UISprite>().spriteName);
        // The head atlas, its animation prefix and the effect sprite match the iOccupation 3 and
        // iEquipedElm 2 that SendRoom gives every seat.
        Assert.Equal("ma3", seats[0].Obj.mSpriteHead.atlas.name);
        Assert.Equal("daiji_", seats[0].Obj.mSpriteHead.GetComponent<UISpriteAnimationEx>().namePrefix);
        Assert.Equal("wenzhang_2", seats[0].Obj.mSpriteEffect.spriteName);
        Assert.Equal("2", seats[2].name);
        Assert.Null(seats[2].Obj);

        // Seat 1 is no longer ready.
        m_Server.Send((uint)CMD_GAME.MAIN_G_TEAM_DUPLICATE, (uint)CMD_GAME.SUB_G_TEAMDUPLICATE_READY, Converter.Struct2Bytes(new CMD_G_TeamDuplicateReady() { dwUserID = 8 }));
        // A READY frame for user 8 turns that member's ready flag off: the badge hides and the
        // stored status becomes 0.
        RunUntil(() => !seats[1].mGoStatus.activeSelf);
        Assert.Equal(0, seats[1].Obj.Data.status);

        // A long press lifts the owner's figure; dropping it on the empty seat 2 asks to swap.
        seats[0].SendMessage("OnPress", true);
        // The figure lifts only after a long press, so 0.6 s of frames pass with the press held.
        Host.RunFor(0.6f);
        // Setting lastHit makes the release land on seat 2's collider.
        UICamera.lastHit = new RaycastHit() { collider = seats[2].GetComponent<Collider>() };
        seats[0].SendMessage("OnPress", false);
        CMD_G_TeamDuplicatePos pos = Frame<CMD_G_TeamDuplicatePos>(CMD_GAME.SUB_G_TEAMDUPLICATE_POS);
        // Worked swap: seats {7, 8, 0} become {0, 8, 7}, with the owner moved to seat 2 and seat 0
        // emptied.
        Assert.Equal(new uint[] { 0, 8, 7 }, pos.dwUserPos);
        Assert.Equal(9, pos.iRoomID);
        Assert.Equal(TeamRoomEnum.POSITION, TeamDuplicateData.mRoomState);
    }

    [Fact]
    public void OwnerOpensAMembersCardOrPutsTheMemberOut()
    {
        SendRoom(9, 0, 0, 7, 7, 8);
        TeamUserSlot[] seats = Seats();
        UICamera.Click(seats[1].gameObject);
        UICamera.Click(UIFloatMenu.Instance.transform.Find("查看").gameObject);
        TeamUserInfo card = seats[1].GetComponentInChildren<TeamUserInfo>();
        Assert.Equal("小红", card.mLabelName.text);
        // The card shows the member's grade 12 in colour markup and seat 1's power 1501.
        Assert.Equal("[692A00]12[-]", card.mLabelGrade.text);
        Assert.Equal("战斗力:1501", card.mLabelPowerValue.text);

        UICamera.Click(seats[1].gameObject);
        UICamera.Click(UIFloatMenu.Instance.transform.Find("踢出队伍").gameObject);
        Assert.Equal(8u, Frame<CMD_G_TeamDuplicateLeave>(CMD_GAME.SUB_G_TEAMDUPLICATE_LEAVE).dwLeaveID);
    }

    [Fact]
    public void InviteWindowListsOnlineFriendsByNameInvitesAndAutoMatches()
    {
        // Difficulty 1 here, so the invite below can be checked to carry the room's difficulty.
        SendRoom(9, 0, 1, 7, 7, 8);
        m_Server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_FRIEND_INFO, Converter.Structs2Bytes(new CMD_G_FriendData[]
        {
            new CMD_G_FriendData() { dwF_UID = 21, cF_NickName = "Bob", iF_Grade = 5 }, new CMD_G_FriendData() { dwF_UID = 22, cF_NickName = "Amy", iF_Grade = 6 },
            new CMD_G_FriendData() { dwF_UID = 23, cF_NickName = "Cid", iF_Grade = 7 }, new CMD_G_FriendData() { dwF_UID = 24, cF_NickName = "Dan", iF_Grade = 8 },
        }));
        RunUntil(() => SocialData.mFriends.Count == 4);
        UICamera.Click(WndBase.GetInstance<PanelTeamRoom>().mButtonInvite);
        WndInvite wnd = WndBase.GetInstance<WndInvite>();
        Host.RunFrame();
        // Opening the window asks which friends are online; the request's first byte is 7, the
        // player's user ID.
        Assert.Equal(7u, m_Server.WaitFor((uint)CMD_GAME.MAIN_G_FRIEND_EVENT, (uint)CMD_GAME.SUB_G_FRIEND_LINE).Payload[0]);

        // The answer: Bob and Amy are online.
        m_Server.Send((uint)CMD_GAME.MAIN_G_FRIEND_EVENT, (uint)CMD_GAME.SUB_G_FRIEND_LINE, Converter.Structs2Bytes(new CMD_G_FriendLine[]
        {
            new CMD_G_FriendLine() { dwUserID = 21, iStatus = 1 }, new CMD_G_FriendLine() { dwUserID = 22, iStatus = 1 },
        }));
        RunUntil(() => wnd.mUserList.transform.childCount == 2);
        // Rows are positioned over a few frames after they exist, so positions are read only after
        // three more.
        Host.RunFrames(3);
        Transform amy = wnd.mUserList.transform.Find("22");
        // Amy is placed at y -25 and Bob 60 units below her at -85.
        Assert.Equal(-25f, amy.localPosition.y);
        Assert.Equal(-85f, wnd.mUserList.transform.Find("21").localPosition.y);
        Assert.Equal("Amy", amy.GetComponent<InviteList>().mLabelName.text);

        // The row's button named "0" sends INVITEPLAYER with the friend's ID and the room's ID and
        // difficulty.
        UICamera.Click(amy.GetComponent<InviteList>().mButtons.transform.Find("0").gameObject);
        CMD_G_TeamDuplicateInvite invite = Frame<CMD_G_TeamDuplicateInvite>(CMD_GAME.SUB_G_TEAMDUPLICATE_INVITEPLAYER);
        Assert.Equal(22u, invite.dwInviteID);
        Assert.Equal(9, invite.iRoomID);
        Assert.Equal(1, invite.iDifficulty);
        // Echoing the invite back as INVITEINFO marks it as sent: the button's collider is
        // disabled and its label changed, so the same friend cannot be invited again.
        m_Server.Send((uint)CMD_GAME.MAIN_G_TEAM_DUPLICATE, (uint)CMD_GAME.SUB_G_TEAMDUPLICATE_INVITEINFO, Converter.Struct2Bytes(invite));
        Transform button = amy.GetComponent<InviteList>().mButtons.transform.Find("0");
        RunUntil(() => !button.GetComponent<BoxCollider>().enabled);
        Assert.Equal("已邀请", button.Find("Label").GetComponent<UILabel>().text);

        // The clan tab asks for the clan's members first and lists those online.
        SocialData.mClan.Clear();
        // With mClan emptied, the clan tab must request FIGHTTEAM_MEMBER before it can list
        // anyone, and its button takes the highlighted sprite.
        UICamera.Click(wnd.mButtonsUp[(int)SocialType.InviteTeamFighting]);
        Assert.Equal("bt_huang", wnd.mButtonsUp[1].transform.Find("Background").GetComponent<UISprite>().spriteName);
        Assert.NotNull(m_Server.WaitFor((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)CMD_GAME.SUB_G_FIGHTTEAM_MEMBER));
        // Members are the player itself, 30 online and 31 with the default status 0; only 30 gets
        // a row, so the player and offline members are left out.
        m_Server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)CMD_GAME.SUB_G_FIGHTTEAM_MEMBER, Converter.Structs2Bytes(new CMD_G_FightTeamMember[]
        {
            new CMD_G_FightTeamMember() { dwUserID = 7, cNickName = "阿明", iStatus = 1 },
            new CMD_G_FightTeamMember() { dwUserID = 30, cNickName = "Zed", iStatus = 1 },
            new CMD_G_FightTeamMember() { dwUserID = 31, cNickName = "Kai" },
        }));
        RunUntil(() => wnd.mUserList.transform.Find("30") != null);
        Host.RunFrames(3);
        Assert.Equal(1, wnd.mUserList.transform.childCount);

        // Back on friends, with all four online, the clan tab taken while that list is still being built lists only the clan.
        UICamera.Click(wnd.mButtonsUp[(int)SocialType.InviteFriendFighting]);
        m_Server.Send((uint)CMD_GAME.MAIN_G_FRIEND_EVENT, (uint)CMD_GAME.SUB_G_FRIEND_LINE, Converter.Structs2Bytes(new[] { new CMD_G_FriendLine() { dwUserID = 23, iStatus = 1 }, new CMD_G_FriendLine() { dwUserID = 24, iStatus = 1 } }));
        RunUntil(() => wnd.mUserList.transform.Find("22") != null);
        // Switching tabs while the friend rows are still being built leaves none of them behind:
        // after five frames only clan member 30 is listed.
        UICamera.Click(wnd.mButtonsUp[(int)SocialType.InviteTeamFighting]);
        Host.RunFrames(5);
        Assert.Equal(new[] { "30" }, wnd.mUserList.GetComponentsInChildren<InviteList>().Select(l => l.name));

        UICamera.Click(wnd.mButtonsUp[(int)SocialType.InviteAuto]);
        // Auto match sends AUTOMATCH with the player's ID, and the window closes a frame later.
        Assert.Equal(7u, Frame<CMD_G_TeamDuplicateAutoMatch>(CMD_GAME.SUB_G_TEAMDUPLICATE_AUTOMATCH).dwUserID);
        Host.RunFrame();
        Assert.True(wnd == null);
    }

    [Fact]
    public void AutoMatchIsRefusedForAFullRoom()
    {
        // Three users fill all three seats, so auto match is refused.
        SendRoom(9, 0, 1, 7, 7, 8, 9);
        GuideArrow arrow = new GameObject("GuideArrow").AddComponent<GuideArrow>();
        // Opening the window hides the guide arrow for as long as the window is open.
        WndInvite.Show(9, 0, 1, m_Window);
        WndInvite wnd = WndBase.GetInstance<WndInvite>();
        Host.RunFrame();
        Assert.False(arrow.gameObject.activeSelf);
        // The refusal only shows a toast and sends no AUTOMATCH.
        UICamera.Click(wnd.mButtonsUp[(int)SocialType.InviteAuto]);
        Assert.Equal("房间人数已满，无法自动匹配", LastToast());
        Assert.Equal(0, Count(CMD_GAME.SUB_G_TEAMDUPLICATE_AUTOMATCH));
        // The closed window gives the guide arrow back.
        Host.RunFrame();
        Assert.True(arrow.gameObject.activeSelf);
    }
}
