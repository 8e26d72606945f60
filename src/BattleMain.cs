using UnityEngine;

/// <summary>
/// The battle scene's settings, set before the "Battle" level loads.
/// </summary>
public class BattleMain : MonoBehaviour
{
    public enum BattleType
    {
        Scene,
    }

    public static BattleType m_BattleType;
    public static bool m_bMultiplayerBattle;
    public static int m_iSceneBg;
}
