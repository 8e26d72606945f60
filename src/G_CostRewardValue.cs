/// <summary>
/// One resource or item of a reward group and how many.
/// </summary>
public struct G_CostRewardValue
{
    public int iID;
    public int iNum;
}
