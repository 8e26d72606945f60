using System.Runtime.InteropServices;

/// <summary>
/// A star chest of a world: claimed with SUB_G_GET_REWARD; SUB_G_REWARD_INFO brings the last chest
/// claimed (from 0, -1 for none).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_GetReward
{
    public uint dwUserID;
    public int iWorldSceneID;
    public int iRewardID;
}
