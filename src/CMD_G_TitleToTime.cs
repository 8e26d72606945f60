using System.Runtime.InteropServices;

/// <summary>
/// A title whose time ran out.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TitleToTime
{
    public int iTitleID;
}
