using System.Runtime.InteropServices;

/// <summary>
/// 360 login (sub 75): the authorization code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_QHLogin
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string cCode;
    public CMD_PS_LoginInfo Logininfo;
}
