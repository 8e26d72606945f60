using System.Runtime.InteropServices;

/// <summary>Open a chest of the timed clan boss (SUB_G_FIGHTTEAM_TIMEBOSS_REWARD).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FTTimeBossReward
{
    public uint dwUserID;
    public int iIndex;
}
