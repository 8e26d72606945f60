/// <summary>
/// The dungeon's data: the raid, and the star chest claimed last in each world.
/// </summary>
public static class DuplicateData
{
    public static RaidsData mTrusteeship = new RaidsData();

    /// <summary>Seconds one raid run takes.</summary>
    public static int mTrusteeDelayTime = 300;

    /// <summary>Whether the raid window may take the player back to town.</summary>
    public static bool mTownOpen = true;

    /// <summary>The last star chest claimed per world (both from 0), -1 when none is.</summary>
    public static XMap<int, int> mRewardInfo = new XMap<int, int>();
}
