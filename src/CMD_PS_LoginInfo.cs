using System.Runtime.InteropServices;

/// <summary>
/// The common part of every channel login sent to the platform server.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_LoginInfo
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cSdkName;
    public int iSubVandor;
}
