/// <summary>A resource scene and the area it lies in.</summary>
public struct G_ResourceScene
{
    public int iAreaID;
}
