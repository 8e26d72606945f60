/// <summary>
/// A room member as a seat shows it, made from a CMD_G_TeamDuplicateUserInfo.
/// </summary>
public struct TeamUserStruct
{
    public uint dwUserID;
    public string cUserName;
    public int iTitleId;
    public int iGrade;
    public int iFightingPower;
    public int iOccupation;
    public bool isRoomOnwer;
    public int status;
    public int EquipedElmData;
}
