using System.Runtime.InteropServices;

/// <summary>
/// The platform server's answer to a 谷果 login.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_CooGuoReturn
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cAccount;
}
