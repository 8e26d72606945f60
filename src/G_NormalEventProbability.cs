/// <summary>A random event slot and the event it gives.</summary>
public struct G_NormalEventProbability
{
    public int iEventID;
}
