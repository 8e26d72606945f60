/// <summary>A monster of the monster table.</summary>
public struct G_MonsterBaseInfo
{
    public int iType;
    public byte[] cName;
}
