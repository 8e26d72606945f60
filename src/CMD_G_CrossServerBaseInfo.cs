/*
 * Sequential single-int record. ActivitiesNetMsg casts iState straight to ServerClanPvPState.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 跨服战基础信息 (ServerClanPvPData.myData)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_CrossServerBaseInfo
{
    public int iState;      ///ServerClanPvPState
}
