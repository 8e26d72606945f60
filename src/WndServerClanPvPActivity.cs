/// <summary>
/// 部落对战活动窗口
/// </summary>
public class WndServerClanPvPActivity : MasterWnd
{
    public static void Create()
    {
        // Opens the window by passing its name to the inherited Create.
        Create("WndServerClanPvPActivity");
    }
}
