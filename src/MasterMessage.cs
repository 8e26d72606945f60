using UnityEngine;

/// <summary>
/// The master module's requests to the game server: windows send them by name through Send.
/// </summary>
public class MasterMessage : MonoBehaviour
{
    public static MasterMessage Instance;

    void Awake()
    {
        Instance = this;
    }

    public static void Send(string method, object arg)
    {
        Instance.gameObject.SendMessage(method, arg);
    }

    /// <summary>
    /// Uses the package stack item (a blueprint or fragments: the server makes the result).
    /// </summary>
    void SendUseItem(CMD_G_ItemData item)
    {
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(item), CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_USE_ITEM);
    }

    /// <summary>
    /// Leaves the reforge result unsaved.
    /// </summary>
    void SendForgeEquipConfirm(GameObject wnd)
    {
        HandleGameNetMessage.SendNetData(new byte[0], CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_FORGE_EQUIP_CONFIRM);
    }

    /// <summary>
    /// Claims today's sign-in reward.
    /// </summary>
    void SendRequestSignInReward(int index)
    {
        CMD_G_SignReward cmd = new CMD_G_SignReward();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iIndex = index;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(cmd), CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_SIGN_REWARD);
    }

    /// <summary>
    /// Buys stamina for the diamonds given.
    /// </summary>
    void SendBuyStamina(int diamond)
    {
        CMD_G_BuyStatmina cmd = new CMD_G_BuyStatmina();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iDiamod = diamond;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(cmd), CMD_GAME.MAIN_G_MARKET_EVENT_CITY, CMD_GAME.SUB_G_MARKET_BUY_STATMINA);
    }

    /// <summary>
    /// Claims the reward of a daily activity tier (1-based).
    /// </summary>
    void SendRequestDailyReward(int iLevel)
    {
        CMD_G_DailyReward cmd = new CMD_G_DailyReward();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.iLevel = iLevel;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(cmd), CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_DAILY_REWARD);
    }

    void SendDismissClan()
    {
        CMD_G_FightTeamQuery cmd = new CMD_G_FightTeamQuery();
        cmd.dwUserID = PlayerInfo.m_dwGameID;
        cmd.dwFTID = ClanData.MyData.GetData<CMD_G_FightTeamBase>(2).dwFTID;
        ClanEventSender.Sender.SendClanMessage<CMD_G_FightTeamQuery>(cmd, CMD_GAME.SUB_G_FIGHTTEAM_DISBAND);
    }
}
