/// <summary>
/// Reasons that using a title can fail, numbered 0 to 2 in declaration order.
/// </summary>
public enum ENUM_UseTitleFail
{
    EUT_NOT_ACTIVE,
    EUT_DATA_ERROR,
    EUT_TO_TIME,
}
