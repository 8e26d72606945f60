using System.Runtime.InteropServices;

/// <summary>A boss chest a member opened (ClanData SummonInfo / TimeBossInfo).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FightTeamSummonItem
{
    public uint dwUserID;
    public int iChestIndex;
}
