/// <summary>The five places of a monster group.</summary>
public struct G_MonsterGroup
{
    public int iBeforeMoster1;
    public int iBeforeMoster2;
    public int iMediumMoster;
    public int iAfterMoster1;
    public int iAfterMoster2;
}
