using System.Runtime.InteropServices;

/// <summary>Whether one's reward of a ranking has been claimed, kept in MyData[MAIN_G_TOP_ENV, type]; the server sends it on SUB_G_RANKINGLIST_INFO and with SUB_G_TOP_REWARD_SUC.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_RankingListStatus
{
    public ENUM_RANKING_LIST_TYPE iType;
    public byte iRewardStaus;
}
