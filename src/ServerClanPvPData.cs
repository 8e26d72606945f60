/// <summary>
/// 跨服部落战数据
/// </summary>
public class ServerClanPvPData
{
    public static ServerClanPvPData myData = new ServerClanPvPData();

    public ServerClanPvPState m_eState = ServerClanPvPState.Close;

    public ServerClanPvPState GetState()
    {
        return m_eState;
    }
}
