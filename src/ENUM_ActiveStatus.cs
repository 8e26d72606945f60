/// <summary>
/// 活动完成状态 (CMD_G_ActiveEventDataUpdate.iActiveStatus)
/// </summary>
public enum ENUM_ActiveStatus
{
    ACTIVE_UNCOMPLETE = 0,      ///未完成
    /// <summary>
    /// Shares the value 0 with ACTIVE_UNCOMPLETE, so the two names compare equal.
    /// </summary>
    ACTIVE_NOT_FINISHED = 0,    ///未完成
    ACTIVE_COMPLETED = 1,       ///可领取
    ACTIVE_RECEVED = 2,         ///已领取
    ACTIVE_PASS = 3,            ///已过时
}
