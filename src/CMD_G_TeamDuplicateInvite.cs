using System.Runtime.InteropServices;

/// <summary>
/// Invites a friend or clan mate into the player's room.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateInvite
{
    public uint dwUserID;
    public uint dwInviteID;
    public int iType;
    public int iRoomID;
    public int iSceneID;
    public int iDifficulty;
}
