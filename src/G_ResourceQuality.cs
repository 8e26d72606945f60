/// <summary>A resource quality grade.</summary>
public struct G_ResourceQuality
{
    public byte[] cName;
}
