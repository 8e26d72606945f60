/// <summary>A stage of the world map, by world, scene and difficulty.</summary>
public struct G_FightingScene
{
    public byte[] cSceneName;
    public byte[] cActiveIconName;
    public byte[] cInactiveIconName;
    public int iDifficultyNum;
    public int iMosterGroupID;
    public int iPphysical;
}
