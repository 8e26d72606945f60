/// <summary>A resource area.</summary>
public struct G_ResourceArea
{
    public byte[] cName;
}
