using System.Runtime.InteropServices;

/// <summary>
/// One building of the player's town as the server sends it on entering: its type, grade, name,
/// the map tile it stands on and the seconds left of its running upgrade (0 when none runs).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_BuildingInfo
{
    public int iBuildingID;
    public int iBuildingType;
    public int iBuildingGrade;
    public int iMapID;
    public int iUpGradeTimeLeft;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] cBuildingName;
}
