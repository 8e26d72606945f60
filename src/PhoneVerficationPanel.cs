/// <summary>
/// 绑定手机窗口
/// </summary>
public class PhoneVerficationPanel : MasterWnd
{
    public static void Create()
    {
        // Opens the window from its prefab path under Activities.
        Create("Activities/PhoneVerficationPanel");
    }
}
