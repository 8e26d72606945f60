/// <summary>A team dungeon stage, by chapter and difficulty.</summary>
public struct G_TeamDuplicate
{
    public byte[] cSceneName;
    public int iOpenGrade;
    public int iPowerValue;
    public int iCostStamina;
    public int iActiveRewardID;
    public int iRewardID;
}
