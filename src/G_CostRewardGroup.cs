/// <summary>
/// A reward group: the item group it drops, and the resources and items it gives.
/// </summary>
public struct G_CostRewardGroup
{
    public int iItemGroup1;
    public G_CostRewardValue[] res;
    public G_CostRewardValue[] item;
}
