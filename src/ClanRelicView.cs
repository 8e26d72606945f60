/// <summary>
/// The clan's boss pieces.
/// </summary>
public static class ClanRelicView
{
    /// <summary>
    /// The monster a boss row names.
    /// </summary>
    public static G_MonsterBaseInfo GetBossData(ref G_FightTeamUpgrade upgrade)
    {
        G_MonsterBaseInfo mo = new G_MonsterBaseInfo();
        ScriptInfo.GetMonsterBaseInfoData(upgrade.iMonsterID, ref mo);
        return mo;
    }
}
