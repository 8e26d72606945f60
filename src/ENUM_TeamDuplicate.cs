/// <summary>
/// A seat's status in CMD_G_TeamDuplicateRoomInfo.iStatus.
/// </summary>
public enum ENUM_TeamDuplicate
{
    TEAMDUPLICATE_WAIT = 0,
    TEAMDUPLICATE_READY = 7,
}
