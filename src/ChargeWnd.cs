/// <summary>
/// 充值窗口
/// </summary>
public class ChargeWnd : MasterWnd
{
    public static void Create()
    {
        Create("WndCharge");
    }
}
