using System.Runtime.InteropServices;

/// <summary>
/// A request about the player's clan.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FightTeamQuery
{
    public uint dwUserID;
    public uint dwFTID;
}
