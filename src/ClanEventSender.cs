/// <summary>
/// Sends the clan's requests to the game server.
/// </summary>
public class ClanEventSender
{
    /// <summary>
    /// One shared instance; the class keeps no state of its own.
    /// </summary>
    public static ClanEventSender Sender = new ClanEventSender();

    /// <summary>
    /// Every clan request goes under MAIN_G_FIGHTTEAM_EVENT. The struct's own layout decides the
    /// bytes sent.
    /// </summary>
    public void SendClanMessage<T>(T data, CMD_GAME sub) where T : struct
    {
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes<T>(data), CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, sub);
    }

    public void SendClanListMember()
    {
        CMD_G_FightTeamQuery cmd = new CMD_G_FightTeamQuery();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        // dwFTID is read from the base record at key 2, which ClanNetMsg fills from
        // SUB_G_FIGHTTEAM_BASE, so that message must arrive first.
        cmd.dwFTID = ClanData.MyData.GetData<CMD_G_FightTeamBase>(2).dwFTID;
        SendClanMessage<CMD_G_FightTeamQuery>(cmd, CMD_GAME.SUB_G_FIGHTTEAM_MEMBER);
    }
}
