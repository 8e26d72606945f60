/// <summary>
/// 龙珠活动数据：已收集的龙珠数和许愿状态
/// </summary>
public class DragonBallData
{
    public const int BALL_COUNT = 7;

    /// <summary>
    /// Single shared instance, written by ActivitiesNetMsg when the dragon-ball messages arrive.
    /// </summary>
    public static DragonBallData myData = new DragonBallData();

    public int m_iBallCount = 0;    ///已收集的龙珠
    public bool m_bWished = false;  ///今天已许愿

    /// <summary>
    /// 还有龙珠可以寻找
    /// </summary>
    public bool CanFindBall()
    {
        // For example, 6 balls and no wish gives true. 7 balls, or any count once wished, gives
        // false.
        return !m_bWished && m_iBallCount < BALL_COUNT;
    }

    public bool WisingFinish()
    {
        return m_bWished;
    }
}
