/*
 * The sequential layout and fixed-size arrays make the struct match the server's binary record
 * byte for byte when it is converted.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 活动信息 (SUB_G_ACTIVE_INFO_UPDATE)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct G_ActiveEventData
{
    public int iAEID;           ///活动ID
    public int iType;           ///活动类型
    public int iSortID;         ///排序
    public int iRewardID;       ///奖励ID
    public float fProperty1;    ///目标数量或ID
    public float fProperty2;    ///前置活动ID或钻石花费
    /// <summary>
    /// The name takes 64 bytes and each description 256, all kept as raw bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] cName;        ///活动名称
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] cDescript1;   ///活动说明
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] cDescript2;   ///活动时间
}
