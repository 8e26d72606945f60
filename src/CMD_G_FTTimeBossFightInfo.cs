using System.Runtime.InteropServices;

/// <summary>
/// The timed clan boss (ClanData slot 15): its HP, the seconds until it leaves, the six damage
/// slots and what the clan has won.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_FTTimeBossFightInfo
{
    public int iBossID;
    public int iBossMaxHP;
    public int iCurrentHP;
    public int iFTBossTime;
    public int iFTContribute;
    public int iFTFood;
    public int iFightNum;
    public int iMemberCount;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public uint[] dwUserID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public int[] iHurt;
}
