/// <summary>
/// A friend or clan mate; iF_Status is 0 offline, 1 online.
/// </summary>
public struct CMD_G_FriendData
{
    public uint dwUserID;
    public uint dwF_UID;
    public string cF_NickName;
    public int iF_Grade;
    public int iF_Occupation;
    public int iF_Status;
}
