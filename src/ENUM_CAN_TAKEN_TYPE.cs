/// <summary>
/// 可领取的转盘类型 (转盘ID)
/// </summary>
public enum ENUM_CAN_TAKEN_TYPE
{
    CAN_TAKEN_TYPE_DAILY = 1,   ///每日免费转盘
}
