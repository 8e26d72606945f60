using System.Runtime.InteropServices;

/// <summary>Asks to add a player as a friend.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FriendRequest
{
    public uint dwUserID;
    public uint dwDstUserID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cNickName;
}
