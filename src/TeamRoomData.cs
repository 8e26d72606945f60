/// <summary>
/// The room the player is in, as the last room info told.
/// </summary>
public class TeamRoomData
{
    public CMD_G_TeamDuplicateRoomInfo mRoomInfo;
    public bool mIsRoomOnwer;

    public TeamRoomData(CMD_G_TeamDuplicateRoomInfo info)
    {
        mRoomInfo = info;
        mIsRoomOnwer = info.dwOwnerID == PlayerInfo.m_dwGameID;
    }

    /// <summary>
    /// The seat of a user; user 0 gives the first empty seat.
    /// </summary>
    public int GetPositionOrder(uint userID)
    {
        for (int i = 0; i < mRoomInfo.UserInfo.Length; ++i)
        {
            if (mRoomInfo.UserInfo[i].dwUserID == userID)
            {
                return i;
            }
        }
        return -1;
    }

    public int GetTeamUserNum()
    {
        int num = 0;
        foreach (CMD_G_TeamDuplicateUserInfo user in mRoomInfo.UserInfo)
        {
            if (user.dwUserID != 0)
            {
                num++;
            }
        }
        return num;
    }
}
