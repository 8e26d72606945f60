using System.Runtime.InteropServices;

/// <summary>
/// A single-SDK channel login (sub 112); the SDK's raw login info follows it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_PS_sdkLogin
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cSdkName;
    public CMD_PS_LoginInfo loginInfo;
}
