/// <summary>
/// 幸运抽奖窗口
/// </summary>
public class LotteryActivitiesPanel : MasterWnd
{
    public static void Create()
    {
        Create("Activities/LotteryActivitiesPanel");
    }

    /// <summary>
    /// 拉杆拉下：请求幸运抽奖活动的奖励
    /// </summary>
    void ClickRun()
    {
        // Requests the first activity of type eLotteryActivation, as ActivitiesData returns it.
        ActivitiesNetMsg.SendActiveRequest(ActivitiesData.GetFirstDataByType((int)ActivitiesType.eLotteryActivation));
    }
}
