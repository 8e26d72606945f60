/// <summary>
/// Top challenge refusal reasons, used as keys of GSTR.dictTopChallengErrorTxt. Only the cooldown
/// is declared.
/// </summary>
public enum ENUM_TopChallenge
{
    TOPCHALLENGE_TIME,
}
