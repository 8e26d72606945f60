/// <summary>
/// 活动类型的时间说明
/// </summary>
public struct ActiveDsc
{
    public int iType;   ///活动类型
}
