using UnityEngine;

/// <summary>
/// The raid of a cleared stage: runs asked for and done, each run's reward by run number, and the
/// time until the last run ends. The server times the runs.
/// </summary>
public class RaidsData
{
    public TrusteeshipState mState = TrusteeshipState.NULL;
    public int mCurrentNum;
    public int mTotalNum;
    public XMap<int, object> mRaidsRewardMap = new XMap<int, object>();
    public float mEndTime;

    /// <summary>Seconds left until the last run ends.</summary>
    public float mTotalTime
    {
        get { return Mathf.Max(0f, mEndTime - Time.time); }
    }

    public bool mIsPlaying
    {
        get { return mState == TrusteeshipState.PLAYING; }
    }

    /// <summary>Forgets the raid; the stage can be raided again.</summary>
    public void RaidClose()
    {
        mState = TrusteeshipState.NULL;
        mCurrentNum = 0;
        mTotalNum = 0;
        mEndTime = 0f;
        mRaidsRewardMap.Clear();
    }

    /// <summary>The player stopped the raid: the runs not done are given up.</summary>
    public void RaidCancle()
    {
        RaidClose();
    }
}
