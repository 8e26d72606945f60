/// <summary>
/// A reward group: the item group it drops, and the resources and items it gives (id 0 = none).
/// </summary>
public struct G_CostRewardGroup
{
    public struct Value
    {
        public int iID;
        public int iNum;
    }

    public int iID;
    public int iItemGroup1;
    public Value[] res;
    public Value[] item;
}
