/// <summary>One game server of the login list.</summary>
public struct GameServerInfo
{
    public int iSid;
    public string cRoomName;
}
