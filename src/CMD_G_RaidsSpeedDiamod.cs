using System.Runtime.InteropServices;

/// <summary>The diamonds that finish the raid at once: asked for and answered on SUB_G_RAIDS_SPEED_DIAMOD, paid on SUB_G_RAIDS_SPEED.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_RaidsSpeedDiamod
{
    public uint dwUserID;
    public int iDiamod;
}
