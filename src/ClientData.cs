/// <summary>
/// Helpers for the data the client keeps.
/// </summary>
public static class ClientData
{
    /// <summary>
    /// Whether bit number bit of status is set.
    /// </summary>
    public static bool GetStatus(int bit, int status)
    {
        return ((status >> bit) & 1) != 0;
    }
}
