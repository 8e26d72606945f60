/// <summary>
/// 跨服部落战数据
/// </summary>
public class ServerClanPvPData
{
    /// <summary>
    /// The one shared instance that holds the state; GetFightTeamBase reads ClanData instead.
    /// </summary>
    public static ServerClanPvPData myData = new ServerClanPvPData();

    /// <summary>
    /// Starts as Close until something sets it to Open.
    /// </summary>
    public ServerClanPvPState m_eState = ServerClanPvPState.Close;

    public ServerClanPvPState GetState()
    {
        return m_eState;
    }

    /// <summary>
    /// 自己战队的基本信息 (ClanData slot 2)，没有战队时为空
    /// </summary>
    public static CMD_G_FightTeamBase GetFightTeamBase()
    {
        return ClanData.MyData.GetData<CMD_G_FightTeamBase>(2);
    }
}
