/// <summary>
/// A stage of the world map: hidden, shown, open to fight, or fought already.
/// </summary>
public enum EnemyState
{
    INVISIBLE,
    VISIBLE,
    VISIBLE_CAN_FIGHTING,
    VISIBLE_AND_FOUGHT,
}
