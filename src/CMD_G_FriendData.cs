using System.Runtime.InteropServices;

/// <summary>
/// A friend or clan mate; iF_Status is 0 offline, 1 online.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FriendData
{
    public uint dwUserID;
    public uint dwF_UID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cF_NickName;
    public int iF_Grade;
    public int iF_Occupation;
    public int iF_Status;
}
