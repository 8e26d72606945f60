using System.Runtime.InteropServices;

/// <summary>
/// 小米 login (sub 72): the 小米 uid and, in cErrcode, the session.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_XMLogin
{
    public long iXMId;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string cErrcode;
    public CMD_PS_LoginInfo loginInfo;
}
