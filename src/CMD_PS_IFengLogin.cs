/*
 * Byte-packed login body: one 256-byte ANSI ticket string, followed by the shared login info.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 凤凰 login (sub 110).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_IFengLogin
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string cTicket;
    public CMD_PS_LoginInfo loginInfo;
}
