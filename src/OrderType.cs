/// <summary>
/// Who issues a purchase's order number: the game server (ByCP) or the channel SDK (BySDK).
/// </summary>
public enum OrderType
{
    ByCP,
    BySDK,
}
