using System.Runtime.InteropServices;

/// <summary>
/// The longer answer to a single-SDK channel login, with the channel's extra data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_sdkReturnEx
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cAccount;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string cUserName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string cExtend;
}
