/// <summary>
/// VIP购买窗口
/// </summary>
public class VIPBuyPanel : MasterWnd
{
    public static void Open()
    {
        Create("VIP/VIPBuyPanel");
    }
}
