using System.Runtime.InteropServices;

/// <summary>The choice the player made on a town event (iType 2 worker, 4 chest).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_ApplyEventAward
{
    public uint dwUserID;
    public int iEventIndex;
    public int iAwardID;
    public int iType;
}
