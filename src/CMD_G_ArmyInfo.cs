using System.Runtime.InteropServices;

/// <summary>
/// An army the player owns (MyData slot 8, keyed by army id).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_ArmyInfo
{
    public int iArmyID;
    public int iArmyGrade;
}
