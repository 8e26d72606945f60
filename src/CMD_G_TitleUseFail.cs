using System.Runtime.InteropServices;

/// <summary>
/// Why a title could not be put on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TitleUseFail
{
    public ENUM_UseTitleFail enFail;
}
