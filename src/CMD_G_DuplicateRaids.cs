using System.Runtime.InteropServices;

/// <summary>Raid a stage a number of times (SUB_G_DUPLICATE_RAIDS); the server's SUB_G_RAIDS_SUC answers with the same record.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_DuplicateRaids
{
    public uint dwUserID;
    public int iWorldID;
    public int iSceneID;
    public int iDifficulty;
    public int iRaidsCount;
}
