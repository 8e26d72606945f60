using System.Runtime.InteropServices;

/// <summary>Claims the reward of one's place in a ranking.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TopReward
{
    public uint dwUserID;
    public int iType;
}
