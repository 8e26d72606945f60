/*
 * Default sequential packing pads bWished to make an 8-byte record. ActivitiesNetMsg reads any
 * non-zero byte as wished.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 龙珠信息 (DragonBallData.myData)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_DragonBallInfo
{
    public int iBallCount;  ///已收集的龙珠
    public byte bWished;    ///0 今天未许愿
}
