/*
 * Sequential reward record with four resource slots and four item slots. Each ID array pairs with
 * its count array index by index, and ActiveRewardUpdate stores the record by iRewardID.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 活动奖励信息 (SUB_G_ACTIVE_REWARD_UPDATE)，ID为0的格子为空
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_ActiveRewardUpdate
{
    public int iRewardID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public int[] aResID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public int[] aResNum;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public int[] aItemID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public int[] aItemNum;
}
