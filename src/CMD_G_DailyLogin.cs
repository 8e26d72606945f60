/*
 * Default sequential packing pads the trailing byte, so the marshalled record is 8 bytes.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 每日签到 (PlayerDataType.SignIn)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_DailyLogin
{
    public int iCurrent;    ///今天是第几天
    public byte bReward;    ///0 未领取
}
