using System.Runtime.InteropServices;

/// <summary>
/// A title put on (iType 1) or taken off (iType 0).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TitleUseSuc
{
    public int iTitleID;
    public int iType;
}
