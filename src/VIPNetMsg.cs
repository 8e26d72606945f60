using System.Runtime.InteropServices;

/// <summary>
/// VIP消息：礼包和一键收获请求，VIP信息与礼包推送
/// </summary>
public class VIPNetMsg : GameMsgHandler
{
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

    private void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_VIP_EVENT_CITY, CMD_GAME.SUB_G_VIP_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_VIP_EVENT_CITY, CMD_GAME.SUB_G_VIP_GIFT_PUSH);
        RegisterNetEvent(CMD_GAME.MAIN_G_VIP_EVENT_CITY, CMD_GAME.SUB_G_VIP_GIFT_SEND_SUC);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        switch ((CMD_GAME)netData.dwSubID)
        {
            case CMD_GAME.SUB_G_VIP_INFO:
                CMD_G_VipInfo info = Converter.Bytes2Struct<CMD_G_VipInfo>(netData.byteData);
                VIPData.SetVIPInfo(info.iGrade, info.iLeftTime);
                break;
            case CMD_GAME.SUB_G_VIP_GIFT_PUSH:
                VIPData.SetGiftID(Converter.Bytes2Struct<CMD_G_VipGift>(netData.byteData).iGiftID);
                break;
            case CMD_GAME.SUB_G_VIP_GIFT_SEND_SUC:
                VIPData.SetGiftID(0);
                break;
        }
    }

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

    public static void SendHarvestOnceRequest()
    {
        Send(CMD_GAME.SUB_G_VIP_HARVEST_ONCE_REQUEST);
    }
}
