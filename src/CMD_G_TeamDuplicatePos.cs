using System.Runtime.InteropServices;

/// <summary>
/// The room's user ids in their new seat order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicatePos
{
    public uint dwUserID;
    public int iRoomID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public uint[] dwUserPos;
}
