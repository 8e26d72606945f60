/// <summary>The game server chosen at login.</summary>
public static class ValidateServer
{
    public static GameServerInfo mGameServer;
}
