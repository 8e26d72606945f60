using System.Runtime.InteropServices;

/// <summary>
/// The clan's base record (ClanData slot 2).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_G_FightTeamBase
{
    public uint dwFTID;
    public uint dwLeaderID;
    public int iGrade;
    public int nMember;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cFightTeamName;
}
