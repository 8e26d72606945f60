/// <summary>MyData slot numbers, passed as plain ints.</summary>
public static class DATATYPE
{
    public const int PACKAGE = 1;
    public const int EQUIP_RESET = 2;
    public const int DAILY = 3;
    public const int DAILY_QUEST = 12;
}
