using System.Runtime.InteropServices;

/// <summary>
/// A title gained (or renewed); iLeftTime -1 keeps the time it had.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_ActiveTitle
{
    public int iTitleID;
    public int iLeftTime;
}
