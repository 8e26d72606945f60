using System.Runtime.InteropServices;

/// <summary>Challenges a player of the chain ranking; iDiamond is the (negative) price to skip the cooldown, or 0.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_TOPCHALLENGE
{
    public uint dwUserID;
    public uint dwDstUserID;
    public int iDiamond;
}
