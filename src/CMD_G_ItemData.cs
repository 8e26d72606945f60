using System.Runtime.InteropServices;

/// <summary>One item of the player's package (MyData[DATATYPE.PACKAGE], keyed by iIndex).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_ItemData
{
    public int iIndex;
    public int iID;
    public int iCount;
}
