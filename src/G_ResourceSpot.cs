/// <summary>A resource spot of an area.</summary>
public struct G_ResourceSpot
{
    public int iQuality;
}
