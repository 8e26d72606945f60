/// <summary>
/// The clan's config tables (clan grades and bosses, blessings, summon bonuses, reward groups),
/// read from the same data file as ScriptInfo.
/// </summary>
public static class FightTeamStructs
{
    /// <summary>
    /// The row of a clan grade (type 1) or of a timed boss (type 2).
    /// </summary>
    public static G_FightTeamUpgrade GetFightTeamUpgrade(int key, int type)
    {
        G_FightTeamUpgrade data = new G_FightTeamUpgrade();
        ScriptInfo.Get(ref data, "iID", key, "iType", type);
        return data;
    }

    public static G_CostRewardGroup GetCostRewardGroup(int id)
    {
        G_CostRewardGroup data = new G_CostRewardGroup();
        data.res = new G_CostRewardValue[0];
        data.item = new G_CostRewardValue[0];
        ScriptInfo.Get(ref data, "iID", id);
        return data;
    }

    public static int GetBlessList(ref int[] ids)
    {
        return ScriptInfo.List("G_FightTeamBless", "iID", ids);
    }

    public static int G_GetFightTeamBless(int id, ref G_FightTeamBless data)
    {
        return ScriptInfo.Get(ref data, "iID", id);
    }

    public static int G_GetSummonAttr(int memberCount, int type, ref G_SummonAttr data)
    {
        return ScriptInfo.Get(ref data, "iMemberCount", memberCount, "iType", type);
    }
}
