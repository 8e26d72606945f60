using System.Runtime.InteropServices;

/// <summary>
/// A user's online status: asked with the player's own id, answered with one a friend.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FriendLine
{
    public uint dwUserID;
    public int iStatus;
}
