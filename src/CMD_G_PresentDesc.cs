/*
 * Sequential description record keyed by iSLotID, with its text in a fixed 256-byte array.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 礼物说明 (SUB_G_ACTIVE_PRESENT_DESC)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_PresentDesc
{
    public int iSLotID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] cDesc;
}
