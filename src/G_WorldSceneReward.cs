/// <summary>A star reward of a world, by world and index.</summary>
public struct G_WorldSceneReward
{
    public int iScore;
    public int iActiveRewardID;
    public int iCommonRewardID;
}
