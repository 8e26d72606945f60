/// <summary>
/// The town's social entry button.
/// </summary>
public static class btEntrySocial
{
    /// <summary>
    /// True when the clan mates are in SocialData.mClan; otherwise asks the server for the clan's
    /// members and returns false.
    /// </summary>
    public static bool GetClanData()
    {
        if (SocialData.mClan.Count > 0)
        {
            return true;
        }
        ClanEventSender.Sender.SendClanListMember();
        return false;
    }
}
