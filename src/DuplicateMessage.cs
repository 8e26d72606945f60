/// <summary>
/// The dungeon's battle start: a request to load the battle, carried out by the screen that waits
/// for it (OpeningStory.LateUpdate).
/// </summary>
public class DuplicateMessage
{
    public static bool flagBattle;

    /// <summary>Whether the dungeon map opens again when the player comes back from town.</summary>
    public static bool m_ReOpen;

    public static void LoadBattle()
    {
        flagBattle = true;
    }
}
