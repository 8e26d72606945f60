/*
 * Sequential five-int update. ActiveUpdate skips the data change for iActiveID 0 but still
 * refreshes the windows.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 活动更新信息 (SUB_G_ACTIVE_UPDATE)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_ActiveEventDataUpdate
{
    public int iActiveID;       ///活动ID
    public int iActiveStatus;   ///ENUM_ActiveStatus
    public int iActiveQuanity;  ///当前进度
    public int iTimeStatus;     ///ActivityStatusControl.E_Status
    public int iTime;           ///剩余秒数，-1 取消提前显示
}
