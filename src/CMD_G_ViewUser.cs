using System.Runtime.InteropServices;

/// <summary>Asks for another player's details from a leaderboard row.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_ViewUser
{
    public uint dwUserID;
    public uint dwDstUserID;
}
