using System.Runtime.InteropServices;

/// <summary>
/// 奖励值：iType 1 资源，2 道具
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct G_NomalValue
{
    public int iType;
    public int iID;
    public int iCount;
}
