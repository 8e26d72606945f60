/// <summary>The reward of a leaderboard rank range.</summary>
public struct G_TopReward
{
    public int iRewardID;
}
