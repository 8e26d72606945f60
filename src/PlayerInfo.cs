/// <summary>Who is playing: the game id the server gave at login and the chosen server's name.</summary>
public static class PlayerInfo
{
    public static uint m_dwGameID;
    public static string selectedServerName;
}
