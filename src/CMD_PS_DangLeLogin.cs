/*
 * Byte-packed login body: a 64-bit ID and a 256-byte ANSI token, followed by the shared login
 * info.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 当乐 login (sub 90).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_DangLeLogin
{
    public long llMid;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string cToken;
    public CMD_PS_LoginInfo loginInfo;
}
