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
}
