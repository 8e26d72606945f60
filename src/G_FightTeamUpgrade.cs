/// <summary>
/// A clan grade (iType 1: members allowed) or a timed boss (iType 2: its monster and the stamina a
/// revive costs, negative).
/// </summary>
public struct G_FightTeamUpgrade
{
    public int iID;
    public int iType;
    public int iPeopleNum;
    public int iMonsterID;
    public int iBossFightExpend;
}
