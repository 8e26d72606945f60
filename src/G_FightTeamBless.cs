/// <summary>
/// A blessing: iAdditionType 1-2 personal, 3-5 team; iAdditionObj 0 is the player's own class,
/// else a flag id. Each level costs iCost contribution more than the last.
/// </summary>
public struct G_FightTeamBless
{
    public byte[] cName;
    public int iAdditionType;
    public int iAdditionObj;
    public int iAttrID;
    public int iMaxGrade;
    public int iCost;
}
