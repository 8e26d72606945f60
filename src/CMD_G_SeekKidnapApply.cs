using System.Runtime.InteropServices;

/// <summary>A kidnap of a rival's worker (iType 2) during a visit of the rival's town.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_SeekKidnapApply
{
    public uint dwUserID;
    public uint dwDstUserID;
    public int iType;
}
