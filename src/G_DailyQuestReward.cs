/// <summary>The reward of one daily activity tier.</summary>
public struct G_DailyQuestReward
{
    public int iActiveRewardID;
    public int iCommonRewardID;
}
