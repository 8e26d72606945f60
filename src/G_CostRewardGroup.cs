/// <summary>
/// A reward group: the resources and items it gives, and the item group it drops.
/// </summary>
public struct G_CostRewardGroup
{
    public int iID;
    public G_CostRewardItem[] res;
    public G_CostRewardItem[] item;
    public int iItemGroup1;
}
