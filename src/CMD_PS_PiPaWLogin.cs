/*
 * Byte-packed login body with three fixed ANSI strings (name 64, session 128, time 32 bytes), then
 * the shared login info. Each string holds one character less than its size.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 琵琶网 login (sub 108).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_PiPaWLogin
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cUserName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string cSID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cTime;
    public CMD_PS_LoginInfo loginInfo;
}
