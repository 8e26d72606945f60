/*
 * Byte-packed login body: a 64-bit ID, a 128-byte ANSI session string, then the shared login info.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 91助手 login (sub 96).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_91HelpLogin
{
    public long llID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string cSessionID;
    public CMD_PS_LoginInfo loginInfo;
}
