/// <summary>
/// A chest spot of the town: the chest on it and its event, 0 when free.
/// </summary>
public struct TreasurePosition
{
    public Treasure treasure;
    public int iEventID;
}
