using System.Runtime.InteropServices;

/// <summary>
/// The platform server's answer to a 360 login: the account, the access token and the 360 user id.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_QHReturn
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cAccount;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string cAccessToken;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cID;
}
