/*
 * Byte-packed master record. The nickname is an ANSI ByValTStr in a fixed 32-byte field, so it
 * holds at most 31 characters plus its terminator. The layout must match the server byte for byte.
 */
using System.Runtime.InteropServices;

/// <summary>The player's master record (MyData[PQT_Data.Master]).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct CMD_G_MasterData
{
    public uint dwUserID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string cNickName;
    public int iOccupation;
    public int iGrade;
    public int iGold;
    public int iDiamond;
    public int iStamina;
    public int iMaxWorker;
    public int iGameServerID;
    public int iRegistTime;
}
