/// <summary>
/// 跨服部落战状态
/// </summary>
public enum ServerClanPvPState
{
    Close,  ///未开启
    Open,   ///进行中
}
