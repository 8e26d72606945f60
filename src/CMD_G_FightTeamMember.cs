using System.Runtime.InteropServices;

/// <summary>
/// One clan member (ClanData slot 6, keyed by user id). iStatus bit 1: able to fight.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct CMD_G_FightTeamMember
{
    public uint dwUserID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string cNickName;
    public int iGrade;
    public int iStatus;
    public int iContribution;
}
