using System.Runtime.InteropServices;

/// <summary>
/// The platform server's answer to a 凤凰 login; iAdult 1 is an adult.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_IFengReturn
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cAccount;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cUserName;
    public int iAdult;
}
