/// <summary>
/// 活动奖励类型 (G_NomalValue.iType)
/// </summary>
public enum ENUM_APRIZE_TYPE
{
    APRIZE_TYPE_RES = 1,    ///资源
    APRIZE_TYPE_ITEM = 2,   ///道具
}
