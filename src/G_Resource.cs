/// <summary>An amount of one resource (1 gold, 2 diamond, ...).</summary>
public struct G_Resource
{
    public int iID;
    public int iCount;
}
