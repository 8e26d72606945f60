/// <summary>
/// The map of the worlds; entryWorldSceneID is the world (from 0) the player has entered.
/// </summary>
public class DuplicateWorldMap : WndBase
{
    public static int entryWorldSceneID;
}
