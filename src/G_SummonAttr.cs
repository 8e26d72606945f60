/// <summary>
/// The attribute bonus a boss fight gives for a number of clan members.
/// </summary>
public struct G_SummonAttr
{
    public int iAttrID;
}
