using System.Runtime.InteropServices;

/// <summary>
/// The platform server's answer to a single-SDK channel login.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_sdkReturn
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cAccount;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cUserName;
}
