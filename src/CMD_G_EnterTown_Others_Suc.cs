using System.Runtime.InteropServices;

/// <summary>The owner of the town being visited (GlobalData[36]).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_EnterTown_Others_Suc
{
    public uint dwUserID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] cUserName;
    public int iLevel;
    public int iOccupation;
}
