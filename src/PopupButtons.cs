/*
 * Keeps the chosen friend and anchor in static fields, opens a float menu over the anchor, and
 * handles the picked item. Only a room owner's menu adds the kick item. Any item other than view
 * sends a leave request naming that friend.
 */
using UnityEngine;

/// <summary>
/// The action menu over another player: view the player's card; a room's owner may also put the
/// player out of the room.
/// </summary>
public static class PopupButtons
{
    /// <summary>
    /// Static, so a second Show replaces the target of any menu still open.
    /// </summary>
    static CMD_G_FriendData mFriend;
    static GameObject mAnchor;

    public static void Show(SocialType type, CMD_G_FriendData friend, GameObject anchor)
    {
        mFriend = friend;
        mAnchor = anchor;
        UIFloatMenu.Create(anchor, null, "win_tangkuang", "bt_lv");
        if (type == SocialType.TeamUserOnwer)
        {
            UIFloatMenu.Instance.Create(null, 25f, "查看", "踢出队伍");
        }
        else
        {
            UIFloatMenu.Instance.Create(null, 25f, "查看");
        }
        UIFloatMenu.Instance.target = anchor;
        UIFloatMenu.Instance.onSelectionChange = OnSelectionChange;
    }

    static void OnSelectionChange(string item)
    {
        // Finds the friend's seat in the current room by user id to read its fighting power. This
        // runs for either item.
        CMD_G_TeamDuplicateUserInfo user = TeamDuplicateData.mTeamRoomData.mRoomInfo.UserInfo[TeamDuplicateData.mTeamRoomData.GetPositionOrder(mFriend.dwF_UID)];
        if (item == "查看")
        {
            TeamUserInfo.Create(mAnchor, mFriend.cF_NickName, mFriend.iF_Occupation, mFriend.iF_Grade, user.iFightingPower);
        }
        else
        {
            CMD_G_TeamDuplicateLeave cmd = new CMD_G_TeamDuplicateLeave();
            cmd.dwUserID = mFriend.dwUserID;
            cmd.dwLeaveID = mFriend.dwF_UID;
            HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(cmd), CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_LEAVE);
        }
    }
}
