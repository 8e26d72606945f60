/// <summary>
/// The visit of another player's town: the rival's head (name, level, occupation) for the battle
/// screen should the visit turn into a fight.
/// </summary>
public static class VisitNetMsg
{
    public static string m_strBattleName;
    public static int m_iBattleLevel;
    public static int m_iBattleOccupation;
    public static bool m_bBattleSelf;

    public static void SetBattleHeadInfo(byte[] cName, int iLevel, int iOccupation, bool bSelf)
    {
        m_strBattleName = Converter.RealTrim(cName);
        m_iBattleLevel = iLevel;
        m_iBattleOccupation = iOccupation;
        m_bBattleSelf = bSelf;
    }
}
