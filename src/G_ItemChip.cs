/// <summary>The fragments (iCount of item iID) that make the item iItemID, and the gold it costs.</summary>
public struct G_ItemChip
{
    public int iID;
    public int iCount;
    public int iItemID;
    public int iCostGold;
}
