using System.Runtime.InteropServices;

/// <summary>
/// The clan's level of a team blessing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TeamScience
{
    public int iScienceID;
    public int iGrade;
}
