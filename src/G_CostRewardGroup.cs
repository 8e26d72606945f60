/// <summary>
/// A reward group: the item group it drops.
/// </summary>
public struct G_CostRewardGroup
{
    public int iID;
    public int iItemGroup1;
}
