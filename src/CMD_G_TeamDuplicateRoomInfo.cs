using System.Runtime.InteropServices;

/// <summary>
/// The room the player is in: its scene, owner, and the three seats in order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateRoomInfo
{
    public int iRoomID;
    public int iSceneID;
    public int iDifficulty;
    public uint dwOwnerID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public int[] iStatus;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public CMD_G_TeamDuplicateUserInfo[] UserInfo;
}
