/// <summary>
/// Reward kinds, money or item, numbered from 1, so 0 names neither.
/// </summary>
public enum E_RewardType
{
    TYPE_MONEY = 1,
    TYPE_ITEM = 2,
}
