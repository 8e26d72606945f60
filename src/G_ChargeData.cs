/// <summary>A recharge product.</summary>
public struct G_ChargeData
{
    public int iRMB;
    public int iDiamond;
    public int iExtern;
}
