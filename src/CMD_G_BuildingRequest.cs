using System.Runtime.InteropServices;

/// <summary>A request about one building of the player's town (upgrade, speed-up).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_BuildingRequest
{
    public uint dwUserID;
    public int iBuildingID;
}
