/// <summary>A VIP grade.</summary>
public struct G_VipType
{
    public byte[] cName;
}
