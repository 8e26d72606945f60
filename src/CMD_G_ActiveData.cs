/*
 * Sequential daily-activity record. The reward flags are a fixed five-byte array, one flag per
 * level.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 活跃度数据 (DATATYPE.DAILY)：活跃度、等级和每级奖励是否已领取
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_ActiveData
{
    public int iActive;     ///活跃度 0-100
    public int iLevel;      ///活跃度等级
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] bReward;  ///1 已领取
}
