using System.Runtime.InteropServices;

/// <summary>Claim the sign-in reward (SUB_G_SIGN_REWARD).</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_SignReward
{
    public uint dwUserID;
    public int iIndex;
}
