using System.Runtime.InteropServices;

/// <summary>
/// Asks to put a title on (iType 1) or take it off (iType 0).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TitleUse
{
    public int iTitleID;
    public int iType;
}
