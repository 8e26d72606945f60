/// <summary>
/// The items a drop group can give.
/// </summary>
public struct G_ItemGroup
{
    public int[] aItemID;
}
