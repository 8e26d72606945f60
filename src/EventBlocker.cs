/// <summary>
/// How a window blocks the clicks behind it: Modal keeps it open, Cancel closes it.
/// </summary>
public class EventBlocker
{
    public enum EventBlockType
    {
        Modal = 0,
        Cancel = 1
    }
}
