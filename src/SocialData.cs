using System.Text.RegularExpressions;

/// <summary>
/// The player's friends and clan mates (CMD_G_FriendData by user id).
/// </summary>
public static class SocialData
{
    public static XMap<uint, object> mFriends = new XMap<uint, object>();
    public static XMap<uint, object> mClan = new XMap<uint, object>();

    /// <summary>
    /// Asks the server which friends are online; the answer refreshes the open invite window.
    /// </summary>
    public static void SendUpdateStatus()
    {
        CMD_G_FriendLine cmd = new CMD_G_FriendLine();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iStatus = 1;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(cmd), CMD_GAME.MAIN_G_FRIEND_EVENT, CMD_GAME.SUB_G_FRIEND_LINE);
    }

    public static bool IsFriend(uint userId)
    {
        return mFriends.ContainsKey(userId);
    }

    public static void SendAddFriend(uint userId, string nickName)
    {
        CMD_G_FriendRequest request = new CMD_G_FriendRequest();
        request.dwUserID = TownMain.GetMasterInfo().dwUserID;
        request.dwDstUserID = userId;
        // 去掉颜色标记，只发名字
        request.cNickName = Regex.Replace(nickName, @"\[[0-9a-fA-F]{6}\]|\[-\]", string.Empty);
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(request), CMD_GAME.MAIN_G_FRIEND_EVENT, CMD_GAME.SUB_G_FRIEND_REQUEST);
    }
}
