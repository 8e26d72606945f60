/// <summary>
/// 幸运抽奖窗口
/// </summary>
public class LotteryActivitiesPanel : MasterWnd
{
    public static void Create()
    {
        Create("Activities/LotteryActivitiesPanel");
    }
}
