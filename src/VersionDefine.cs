/// <summary>
/// The build's channel: the name of the channel SDK it logs in through ("" for none).
/// </summary>
public static class VersionDefine
{
    public static string sdkName = "";
}
