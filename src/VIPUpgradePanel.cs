/// <summary>
/// VIP升级窗口
/// </summary>
public class VIPUpgradePanel : MasterWnd
{
    public static void Create()
    {
        // The string argument selects the inherited overload, so this never recurses.
        Create("VIP/VIPUpgradePanel");
    }
}
