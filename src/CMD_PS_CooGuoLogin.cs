/*
 * Byte-packed login body: a 32-bit user ID, a 32-byte ANSI timestamp and a 64-byte ANSI signature,
 * then the shared login info.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 谷果 login (sub 104).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_CooGuoLogin
{
    public int iUserID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cTimeStamp;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cSign;
    public CMD_PS_LoginInfo Logininfo;
}
