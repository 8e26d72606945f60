using System.Runtime.InteropServices;

/// <summary>
/// One seat of a room; dwUserID 0 is an empty seat.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateUserInfo
{
    public uint dwUserID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] cUserName;
    public int iGrade;
    public int iOccupation;
    public int iFightingPower;
    public int iTitleId;
    public int iEquipedElm;
}
