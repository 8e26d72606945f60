/// <summary>A character class.</summary>
public struct G_ClassStatus
{
    public byte[] strName;
}
