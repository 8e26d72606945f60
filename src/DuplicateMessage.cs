/// <summary>
/// The dungeon's battle start: a request to load the battle, carried out by the screen that waits
/// for it (OpeningStory.LateUpdate).
/// </summary>
public class DuplicateMessage
{
    public static bool flagBattle;

    public static void LoadBattle()
    {
        flagBattle = true;
    }
}
