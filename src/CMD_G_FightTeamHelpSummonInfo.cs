using System.Runtime.InteropServices;

/// <summary>
/// Who helped summon the clan boss (ClanData slot 14).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FightTeamHelpSummonInfo
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public uint[] dwHelpSummonID;
}
