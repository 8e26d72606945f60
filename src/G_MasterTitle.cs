/// <summary>A title of the title table.</summary>
public struct G_MasterTitle
{
    public byte[] cName;
}
