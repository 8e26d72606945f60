using System.Runtime.InteropServices;

/// <summary>The reward of one raid run (SUB_G_RAIDS_REWARD); item slots with id 0 are empty.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_RaidsReward
{
    public int iRaidsNum;
    public int iGold;
    public int iExperience;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public int[] iGoods;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public int[] iGoodsCount;
}
