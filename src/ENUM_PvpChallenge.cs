/// <summary>
/// PVP challenge refusal reasons, used as keys of GSTR.dictPvpChallengeErrorTxt. Only the cooldown
/// is declared.
/// </summary>
public enum ENUM_PvpChallenge
{
    PVPCHALLENGE_TIME,
}
