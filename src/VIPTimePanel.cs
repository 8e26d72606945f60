/// <summary>
/// VIP剩余时间窗口
/// </summary>
public class VIPTimePanel : MasterWnd
{
    public static void Create()
    {
        Create("VIP/VIPTimePanel");
    }
}
