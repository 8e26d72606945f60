/*
 * Maps each challenge refusal reason to the text shown before the remaining cooldown time. Both
 * tables hold the same single entry.
 */
using System.Collections.Generic;

/// <summary>Texts for the server's refusal reasons.</summary>
public static class GSTR
{
    /// <summary>
    /// Indexing with a reason that has no entry throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<ENUM_PvpChallenge, string> dictPvpChallengeErrorTxt = new Dictionary<ENUM_PvpChallenge, string>()
    {
        { ENUM_PvpChallenge.PVPCHALLENGE_TIME, "挑战冷却中，剩余时间：" },
    };

    public static Dictionary<ENUM_TopChallenge, string> dictTopChallengErrorTxt = new Dictionary<ENUM_TopChallenge, string>()
    {
        { ENUM_TopChallenge.TOPCHALLENGE_TIME, "挑战冷却中，剩余时间：" },
    };
}
