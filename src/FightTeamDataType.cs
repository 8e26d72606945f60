/// <summary>ClanData slot numbers.</summary>
public enum FightTeamDataType
{
    /// <summary>
    /// Each value is a ClanData slot number, so none may be renumbered.
    /// </summary>
    SummonInfo = 3,
    MemberInfo = 6,
    Science = 11,
    TeamScience = 12,
    HelpSummonResult = 14,
    TimeBossInfo = 16,
}
