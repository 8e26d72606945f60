/// <summary>
/// The team dungeon's state: the opened scenes, the room the player is in and what was last asked
/// of it, and the reward runs left.
/// </summary>
public static class TeamDuplicateData
{
    public static TeamRoomData mTeamRoomData;
    public static XMap<int, object> mScenesInfo = new XMap<int, object>();
    public static int mRewardCount;

    public static TeamRoomEnum mRoomState { get; set; }

    public static void CreateRoom(int sceneID, int difficulty)
    {
        mRoomState = TeamRoomEnum.CREATE;
        CMD_G_TeamDuplicateCreateRoom cmd = new CMD_G_TeamDuplicateCreateRoom();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iSceneID = sceneID;
        cmd.iDifficulty = difficulty;
        byte[] bytes = Converter.Struct2Bytes<CMD_G_TeamDuplicateCreateRoom>(cmd);
        HandleGameNetMessage.SendNetData(bytes, CMD_GAME.MAIN_G_TEAM_DUPLICATE, CMD_GAME.SUB_G_TEAMDUPLICATE_CREATEROOM);
    }
}
