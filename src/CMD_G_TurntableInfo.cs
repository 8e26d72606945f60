using System.Runtime.InteropServices;

/// <summary>One wheel as the server sends it: its 8 rewards and the spins used today.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TurntableInfo
{
    public int iTurntableID;
    public int iOpen;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public G_NomalValue[] reward;
    public int iCount;

    public CMD_G_TurntableInfo()
    {
        iTurntableID = 0;
        iOpen = 0;
        reward = new G_NomalValue[8];
        iCount = 0;
    }
}
