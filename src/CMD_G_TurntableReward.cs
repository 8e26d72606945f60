using System.Runtime.InteropServices;

/// <summary>The answer to a draw: the wheel and the index of the sector won.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TurntableReward
{
    public int iTurntableID;
    public int iRewardIndex;
}
