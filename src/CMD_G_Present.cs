/*
 * Sequential gift record. ActivitiesNetMsg passes a run of these to AddPresentData, then runs
 * CompensationPanel.Check.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 收到的礼物 (SUB_G_ACTIVE_PRESENT_ADD)，dwUID为0表示已领取
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CMD_G_Present
{
    public uint dwUID;
    public int iIndex;
    public int iSLotID;
    public int iP_ID;
    public int iP_Count;
}
