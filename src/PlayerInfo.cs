/// <summary>Who is playing: the player's id (the master record's user id, set on entering) and the chosen server's name.</summary>
public static class PlayerInfo
{
    public static uint m_dwGameID;
    public static string selectedServerName;
}
