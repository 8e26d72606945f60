/*
 * Start registers for the team-dungeon and friend messages. HandleNetMsg then switches on the sub
 * id and decodes each payload into its command struct. Room and friend state is kept in the static
 * TeamDuplicateData and SocialData, and it is updated before any open window is told to redraw, so
 * a window opened later reads the current state. Windows come from WndBase.GetInstance and are
 * skipped when not open, except that room info creates the room panel when it is absent.
 */
using System;
using UnityEngine;

/// <summary>
/// The team dungeon's server messages: the rooms to join, the room and its members' ready states,
/// the invite replies and the reward runs left; and the player's friends, whom the invite window lists.
/// </summary>
public class TeamDuplicateNetMsg : GameMsgHandler
{
    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_ROOMINFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_READY);
        RegisterNetEvent(CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_ROOMLIST);
        RegisterNetEvent(CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_INVITEINFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_FIGHTINGTIMES);
        RegisterNetEvent(CMD_GAME.MAIN_G_FRIEND_EVENT, CMD_GAME.SUB_G_FRIEND_LINE);
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_FRIEND_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_FRIEND_EVENT, CMD_GAME.SUB_G_FRIEND_PUSH);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        switch ((CMD_GAME)netData.dwSubID)
        {
            case CMD_GAME.SUB_G_TEAMDUPLICATE_ROOMINFO:
                // The new room replaces the old one and mRoomState goes back to EMPTY. The map
                // panel, if open, is destroyed, because the room panel takes its place.
                TeamDuplicateData.mTeamRoomData = new TeamRoomData(Converter.Bytes2Struct<CMD_G_TeamDuplicateRoomInfo>(netData.byteData));
                TeamDuplicateData.mRoomState = TeamRoomEnum.EMPTY;
                PanelTeamMap map = WndBase.GetInstance<PanelTeamMap>();
                if (map != null)
                {
                    Destroy(map.gameObject);
                }
                PanelTeamRoom room = WndBase.GetInstance<PanelTeamRoom>();
                if (room != null)
                {
                    room.UpdateDisplay();
                }
                else
                {
                    WndBase.Create("TeamDuplicate/PanelTeamRoom", GameObject.Find(MasterWnd.strRoot), null);
                }
                break;
            case CMD_GAME.SUB_G_TEAMDUPLICATE_READY:
                CMD_G_TeamDuplicateReady ready = Converter.Bytes2Struct<CMD_G_TeamDuplicateReady>(netData.byteData);
                // The seat index from GetPositionOrder indexes both iStatus and the panel's
                // mSlots. The status is stored in the room data first, so a room panel opened
                // later shows it too.
                int order = TeamDuplicateData.mTeamRoomData.GetPositionOrder(ready.dwUserID);
                TeamDuplicateData.mTeamRoomData.mRoomInfo.iStatus[order] = ready.iStatus;
                PanelTeamRoom seats = WndBase.GetInstance<PanelTeamRoom>();
                if (seats != null)
                {
                    seats.mSlots[order].SetReady(order);
                    seats.mSlots[order].ReadyInit();
                }
                break;
            case CMD_GAME.SUB_G_TEAMDUPLICATE_ROOMLIST:
                PanelTeamMap list = WndBase.GetInstance<PanelTeamMap>();
                if (list != null)
                {
                    // The room list is used only while the map panel is open; otherwise it is
                    // dropped.
                    list.UpdateRoomList(Converter.Bytes2Structs<CMD_G_TeamDuplicateRoom>(netData.byteData));
                }
                break;
            case CMD_GAME.SUB_G_TEAMDUPLICATE_INVITEINFO:
                WndInvite wnd = WndBase.GetInstance<WndInvite>();
                if (wnd != null)
                {
                    // An invite reply that arrives while the invite window is closed is dropped.
                    wnd.UpdateDisplay(Converter.Bytes2Struct<CMD_G_TeamDuplicateInvite>(netData.byteData).dwInviteID);
                }
                break;
            case CMD_GAME.SUB_G_TEAMDUPLICATE_FIGHTINGTIMES:
                // BitConverter reads the first 4 bytes in the platform's byte order; a payload
                // shorter than 4 bytes makes it throw ArgumentException.
                TeamDuplicateData.mRewardCount = BitConverter.ToInt32(netData.byteData, 0);
                break;
            case CMD_GAME.SUB_G_FRIEND_LINE:
                // One status a friend; the open invite window lists the online ones again.
                foreach (CMD_G_FriendLine line in Converter.Bytes2Structs<CMD_G_FriendLine>(netData.byteData))
                {
                    // Statuses for users not already in mFriends are ignored.
                    if (SocialData.mFriends.ContainsKey(line.dwUserID))
                    {
                        // The entry is read out, given the new status and stored back under the
                        // same key, so the map itself holds the change.
                        CMD_G_FriendData friend = (CMD_G_FriendData)SocialData.mFriends[line.dwUserID];
                        friend.iF_Status = line.iStatus;
                        SocialData.mFriends[line.dwUserID] = friend;
                    }
                }
                WndInvite invite = WndBase.GetInstance<WndInvite>();
                // The window redraws only in the friend-fight invite mode, the one that lists
                // friends; other WndInvite modes are left as they are.
                if (invite != null && invite.mType == SocialType.InviteFriendFighting)
                {
                    invite.UpdateDisplay();
                }
                break;
            case CMD_GAME.SUB_G_FRIEND_INFO:
            case CMD_GAME.SUB_G_FRIEND_PUSH:
                // The whole friend list, or the friends pushed since, by the friend's id.
                if (netData.dwSubID == (uint)CMD_GAME.SUB_G_FRIEND_INFO)
                {
                    // The full list clears the map first, while a push only adds or overwrites
                    // entries keyed by dwF_UID; a friend sent twice keeps the later entry.
                    SocialData.mFriends.Clear();
                }
                foreach (CMD_G_FriendData data in Converter.Bytes2Structs<CMD_G_FriendData>(netData.byteData))
                {
                    SocialData.mFriends[data.dwF_UID] = data;
                }
                WndInvite friends = WndBase.GetInstance<WndInvite>();
                if (friends != null && friends.mType == SocialType.InviteFriendFighting)
                {
                    friends.UpdateDisplay();
                }
                break;
        }
    }
}
