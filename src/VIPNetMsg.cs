/*
 * Decodes the server's VIP and charge messages and sends the player's requests. VIP info and gift
 * pushes go straight into VIPData, and a gift-sent notice sets the gift id back to 0. A charge
 * order is handed to SdkControl.Pay with its product id and order number. Outgoing VIP requests
 * carry only the player's user id, while a charge request carries only the product id.
 */
using System.Runtime.InteropServices;

/// <summary>
/// VIP消息：礼包和一键收获请求，VIP信息与礼包推送；充值请求与订单
/// </summary>
public class VIPNetMsg : GameMsgHandler
{
    /// <summary>
    /// Sequential layout keeps the fields in their declared order when the struct is marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_VipRequest
    {
        public uint dwUserID;
    }

    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_VipInfo
    {
        public int iGrade;      ///VIP等级
        public int iLeftTime;   ///剩余秒数
    }

    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_VipGift
    {
        public int iGiftID;     ///礼包ID
    }

    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_MasterCharge
    {
        public int iPID;        ///充值商品
    }

    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_MasterChargeOrder
    {
        public int iPID;
        /// <summary>
        /// ByValTStr marshals the text as a fixed 64-character inline buffer, which under the
        /// struct's default ANSI charset is 64 bytes; the string ends at its first zero.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cOrderNo; ///游戏服务器的订单号
    }

    private void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_VIP_EVENT_CITY, CMD_GAME.SUB_G_VIP_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_VIP_EVENT_CITY, CMD_GAME.SUB_G_VIP_GIFT_PUSH);
        RegisterNetEvent(CMD_GAME.MAIN_G_VIP_EVENT_CITY, CMD_GAME.SUB_G_VIP_GIFT_SEND_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_MASTER_CHARGE_ORDER);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        switch ((CMD_GAME)netData.dwSubID)
        {
            case CMD_GAME.SUB_G_VIP_INFO:
                CMD_G_VipInfo info = Converter.Bytes2Struct<CMD_G_VipInfo>(netData.byteData);
                // SetVIPInfo also records the current realtime, which IsVIP counts the seconds
                // left from.
                VIPData.SetVIPInfo(info.iGrade, info.iLeftTime);
                break;
            case CMD_GAME.SUB_G_VIP_GIFT_PUSH:
                VIPData.SetGiftID(Converter.Bytes2Struct<CMD_G_VipGift>(netData.byteData).iGiftID);
                break;
            case CMD_GAME.SUB_G_VIP_GIFT_SEND_SUC:
                VIPData.SetGiftID(0);
                break;
            case CMD_GAME.SUB_G_MASTER_CHARGE_ORDER:
                CMD_G_MasterChargeOrder order = Converter.Bytes2Struct<CMD_G_MasterChargeOrder>(netData.byteData);
                SdkControl.Pay(order.iPID, order.cOrderNo);
                break;
        }
    }

    /// <summary>
    /// Shared by the VIP requests whose only payload is the player's user id; the sub id tells them
    /// apart.
    /// </summary>
    static void Send(CMD_GAME sub)
    {
        CMD_G_VipRequest req = new CMD_G_VipRequest();
        req.dwUserID = TownMain.GetMasterInfo().dwUserID;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_VIP_EVENT_CITY, sub);
    }

    public static void SendVIPGiftRequest()
    {
        Send(CMD_GAME.SUB_G_VIP_GIFT_RECEIVE_REQUEST);
    }

    public static void SendCharge(int iPID)
    {
        CMD_G_MasterCharge req = new CMD_G_MasterCharge();
        req.iPID = iPID;
        // The charge request goes under the master event group, not the VIP group, and carries no
        // user id.
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_MASTER_CHARGE);
    }

    public static void SendHarvestOnceRequest()
    {
        Send(CMD_GAME.SUB_G_VIP_HARVEST_ONCE_REQUEST);
    }
}
