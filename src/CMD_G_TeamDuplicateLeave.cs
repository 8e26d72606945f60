using System.Runtime.InteropServices;

/// <summary>
/// A member leaves the room, or is put out of it by the owner.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateLeave
{
    public uint dwUserID;
    public uint dwLeaveID;
}
