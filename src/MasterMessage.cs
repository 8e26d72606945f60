/*
 * One handler instance, reached through the static Instance set in Awake. Start registers fifteen
 * message kinds. HandleNetMsg switches on the sub id, decodes each payload, writes it into
 * PlayerData.MyData or TASKS, and then refreshes an open MasterActive or WndDaily window. Outgoing
 * requests are private methods that windows reach by name through Send, which relies on Unity's
 * SendMessage to find them on this object's GameObject.
 */
using UnityEngine;

/// <summary>
/// The master module's requests to the game server: windows send them by name through Send. It
/// also takes the daily activeness replies into the player's data and the activeness window, and
/// the sign-in, talents, armies, cooldowns and held tasks the server sends into their stores.
/// </summary>
public class MasterMessage : GameMsgHandler
{
    /// <summary>
    /// Set in Awake. Send dereferences it, so calling Send before Awake throws a
    /// NullReferenceException.
    /// </summary>
    public static MasterMessage Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_ACTIVE_DATA);
        RegisterNetEvent(CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_ACTIVE_UPGRADE_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_DAILY_REWARD_SUC);
        // SUB_G_DAILY_QUEST, SUB_G_DAILY_QUEST_INFO and SUB_G_DAILY_QUEST_FINISH have no case of
        // their own and land in the default branch.
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_DAILY_QUEST);
        RegisterNetEvent(CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_DAILY_QUEST_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_DAILY_QUEST_FINISH);
        RegisterNetEvent(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_SIGN_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_DAILY_EVENT, CMD_GAME.SUB_G_SIGN_REWARD_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_TALENT_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_LEARN_TALENT_SUC);
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_ARMY_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_UPDATA_ARMY_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_COOLDOWN_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_CD_DATA);
        RegisterNetEvent(CMD_GAME.MAIN_G_SYNC_DATA, CMD_GAME.SUB_G_TASK_INFO);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        // Null when the activeness window is closed. Then only the stored data changes.
        MasterActive wnd = MasterWnd.GetInstance<MasterActive>();
        // Only the sub id is switched on and the main id is never checked, so each registered sub
        // id must be unique.
        switch ((CMD_GAME)netData.dwSubID)
        {
            case CMD_GAME.SUB_G_ACTIVE_DATA:
            case CMD_GAME.SUB_G_ACTIVE_UPGRADE_SUC:
                CMD_G_ActiveData active = Converter.Bytes2Struct<CMD_G_ActiveData>(netData.byteData);
                // The whole record replaces the stored one, both for the initial sync and after an
                // upgrade.
                PlayerData.MyData[DATATYPE.DAILY] = active;
                if (wnd != null)
                    wnd.UpdateDisplay(active);
                break;
            case CMD_GAME.SUB_G_DAILY_REWARD_SUC:
                // The tier just claimed (1-based); bReward is the stored record's own array.
                int iLevel = Converter.Bytes2Int(netData.byteData);
                // Tier 3 marks bReward[2]. A level of 0 would index -1 and throw.
                PlayerData.MyData.GetData<CMD_G_ActiveData>(DATATYPE.DAILY).bReward[iLevel - 1] = 1;
                if (wnd != null)
                    wnd.UpdateDisplay(iLevel);
                break;
            case CMD_GAME.SUB_G_SIGN_INFO:
                // Replaces the stored sign-in record, then calls UpdateDisplay(null) on
                // MasterWnd.Wnd if a WndDaily exists.
                PlayerData.MyData[(int)PlayerDataType.SignIn] = Converter.Bytes2Struct<CMD_G_DailyLogin>(netData.byteData);
                if (MasterWnd.GetInstance<WndDaily>() != null)
                    MasterWnd.Wnd.UpdateDisplay(null);
                break;
            case CMD_GAME.SUB_G_SIGN_REWARD_SUC:
                // Today's reward is taken.
                CMD_G_DailyLogin login = PlayerData.MyData.GetData<CMD_G_DailyLogin>((int)PlayerDataType.SignIn);
                login.bReward = 1;
                // The changed record is written back, so MainUI.CalcDailyStatus now sees bReward
                // 1.
                PlayerData.MyData[(int)PlayerDataType.SignIn] = login;
                if (MasterWnd.GetInstance<WndDaily>() != null)
                    MasterWnd.Wnd.UpdateDisplay(null);
                break;
            case CMD_GAME.SUB_G_TALENT_INFO:
            case CMD_GAME.SUB_G_LEARN_TALENT_SUC:
                // A stored talent is a learned one.
                foreach (CMD_G_TalentData talent in Converter.Bytes2Structs<CMD_G_TalentData>(netData.byteData, 0))
                    PlayerData.MyData[4, talent.iID] = talent;
                break;
            case CMD_GAME.SUB_G_ARMY_INFO:
            case CMD_GAME.SUB_G_UPDATA_ARMY_INFO:
                foreach (CMD_G_ArmyInfo army in Converter.Bytes2Structs<CMD_G_ArmyInfo>(netData.byteData, 0))
                    PlayerData.MyData[(int)PQT_Data.Army, army.iArmyID] = army;
                break;
            case CMD_GAME.SUB_G_COOLDOWN_INFO:
            case CMD_GAME.SUB_G_CD_DATA:
                foreach (CMD_G_CooldownData cd in Converter.Bytes2Structs<CMD_G_CooldownData>(netData.byteData, 0))
                    PlayerData.MyData[(int)CMD_GAME.MAIN_G_COOLDOWN, cd.iCDType] = cd;
                break;
            case CMD_GAME.SUB_G_TASK_INFO:
                foreach (CMD_G_TaskData task in Converter.Bytes2Structs<CMD_G_TaskData>(netData.byteData, 0))
                    TASKS.m_taskData[task.iTaskID] = task;
                break;
            default:
                foreach (CMD_G_DailyQuestData quest in Converter.Bytes2Structs<CMD_G_DailyQuestData>(netData.byteData, 0))
                {
                    // Every quest is stored, whether or not the window shows it.
                    PlayerData.MyData[DATATYPE.DAILY_QUEST, quest.iQuestID] = quest;
                    // The window takes only the quests it lists (quest 99 has no row).
                    if (wnd != null && wnd.HasQuestEntry(quest.iQuestID))
                        wnd.UpdateDisplay(quest);
                }
                break;
        }
    }

    public static void Send(string method, object arg)
    {
        // method names one of the private request methods below, and arg becomes its only
        // argument.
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
        // The payload is empty, so the message ids alone carry the request.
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
        // Goes out under the market main id, not the daily one.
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
        // The clan id is read from ClanData slot 2, so the clan data must be loaded before this
        // runs.
        cmd.dwFTID = ClanData.MyData.GetData<CMD_G_FightTeamBase>(2).dwFTID;
        // Sent through ClanEventSender with the disband sub id, not directly through
        // HandleGameNetMessage.
        ClanEventSender.Sender.SendClanMessage<CMD_G_FightTeamQuery>(cmd, CMD_GAME.SUB_G_FIGHTTEAM_DISBAND);
    }
}
