using System.Runtime.InteropServices;

/// <summary>
/// A member's ready state (ENUM_TeamDuplicate).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamDuplicateReady
{
    public uint dwUserID;
    public int iStatus;
}
