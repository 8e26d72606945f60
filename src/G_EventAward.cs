/// <summary>The reward of one choice of a town event.</summary>
public struct G_EventAward
{
    public int iActiveRewardID;
    public int iCommonRewardID;
}
