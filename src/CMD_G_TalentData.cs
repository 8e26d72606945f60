using System.Runtime.InteropServices;

/// <summary>
/// A talent: iStatus 0 active, 1 can be activated, 2 locked behind its prerequisite.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TalentData
{
    public int iID;
    public int iStatus;
}
