/// <summary>ClanData slot numbers.</summary>
public enum FightTeamDataType
{
    SummonInfo = 3,
    MemberInfo = 6,
    HelpSummonResult = 14,
    TimeBossInfo = 16,
}
