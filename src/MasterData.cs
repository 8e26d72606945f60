/// <summary>
/// What the player is doing now; while the turntable spins, toasts wait.
/// </summary>
public static class MasterData
{
    public enum MasterStatus
    {
        STAT_TOWN,
        STAT_TURNTABLE
    }

    public static MasterStatus Status = MasterStatus.STAT_TOWN;
}
