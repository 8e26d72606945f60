/// <summary>
/// The visit of another player's town: the rival's level for the battle screen should the visit
/// turn into a fight.
/// </summary>
public static class VisitNetMsg
{
    public static int m_iBattleLevel;

    public static void SetBattleHeadInfo(byte[] cName, int iLevel, int iOccupation, bool bSelf)
    {
        m_iBattleLevel = iLevel;
    }
}
