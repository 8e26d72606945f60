/// <summary>GlobalData slot numbers, passed as plain ints.</summary>
public static class GDATATYPE
{
    public const int DAILY_PARTICULR_REWARD = 105;
}
