using System.Runtime.InteropServices;

/// <summary>
/// Raises a blessing one level.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FightTeamScienceUp
{
    public uint dwUserID;
    public int iScienceID;
}
