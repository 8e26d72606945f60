/// <summary>
/// What the player last asked of the team-dungeon room; the next room reply is read by it.
/// </summary>
public enum TeamRoomEnum
{
    EMPTY,
    CREATE,
    JOIN,
    SCENE_CHANGE,
    POSITION,
}
