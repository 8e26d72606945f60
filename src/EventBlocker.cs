/// <summary>
/// How a window blocks the clicks behind it: Cancel closes it.
/// </summary>
public class EventBlocker
{
    public enum EventBlockType
    {
        Cancel = 1
    }
}
