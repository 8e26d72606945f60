using System.Runtime.InteropServices;

/// <summary>Open a chest of the summoned clan boss (SUB_G_FIGHTTEAM_SUMMON_REWARD).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FightTeamSummonReward
{
    public uint dwFTID;
    public uint dwUserID;
    public int iChestIndex;
    public int iUserIndex;
}
