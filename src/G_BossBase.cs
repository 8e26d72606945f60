/// <summary>A world boss: the monster group that makes it.</summary>
public struct G_BossBase
{
    public uint iMonsterGroupID;
}
