/// <summary>A rank title of the rank table.</summary>
public struct G_RankStatus
{
    public byte[] strName;
}
