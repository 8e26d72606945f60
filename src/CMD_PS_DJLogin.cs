/*
 * Byte-packed login body: two 64-bit IDs and a 128-byte ANSI session string before the shared
 * login info.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 91点金 login (sub 100).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_DJLogin
{
    public long llID;
    public long l91ID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string cSessionId;
    public CMD_PS_LoginInfo Logininfo;
}
