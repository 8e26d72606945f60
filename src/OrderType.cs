/// <summary>
/// Who issues a purchase's order number: the game server (ByCP).
/// </summary>
public enum OrderType
{
    ByCP,
}
