using System.Runtime.InteropServices;

/// <summary>The raid stopped (SUG_G_RAIDS_FAIL): sent when the player stops it, received when it fails.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_RaidsFail
{
    public uint dwUserID;
    public int iFailReason;
    public long lTime;
}
