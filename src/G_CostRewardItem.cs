/// <summary>
/// One resource or item of a reward group and its count.
/// </summary>
public struct G_CostRewardItem
{
    public int iID;
    public int iNum;
}
