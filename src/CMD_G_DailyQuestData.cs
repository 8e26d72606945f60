using System.Runtime.InteropServices;

/// <summary>A daily quest's progress (MyData[DATATYPE.DAILY_QUEST], keyed by quest id); iFinish 0 takes the table's count.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_DailyQuestData
{
    public int iQuestID;
    public int iCurrent;
    public int iFinish;
}
