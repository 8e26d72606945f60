/// <summary>Up to four attribute bonuses.</summary>
public struct G_AttributesReward
{
    /// <summary>
    /// Each iResTypeN pairs with the fResNumN after it, as four fixed pairs rather than an array.
    /// </summary>
    public int iResType1;
    public float fResNum1;
    public int iResType2;
    public float fResNum2;
    public int iResType3;
    public float fResNum3;
    public int iResType4;
    public float fResNum4;
}
