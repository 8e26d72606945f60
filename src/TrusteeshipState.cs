/// <summary>The raid's state: none, runs going on, or stopped (all done or failed).</summary>
public enum TrusteeshipState
{
    NULL,
    PLAYING,
    STOP,
}
