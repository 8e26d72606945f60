/// <summary>A daily quest.</summary>
public struct G_DailyQuest
{
    /// <summary>
    /// The name and description are raw byte arrays, not strings.
    /// </summary>
    public byte[] szSubQuestName;
    public byte[] szSubQuestDesc;
    public int iCompleteTimes;
    public int iActiveReward;
    public int iIconID;
}
