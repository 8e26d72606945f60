using System.Runtime.InteropServices;

/// <summary>
/// Claims the reward of a daily activity tier.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_DailyReward
{
    public uint dwUserID;
    public int iLevel;
}
