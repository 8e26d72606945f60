/*
 * Sends the player's activity requests and routes the activity-related server messages to their
 * handlers. Start registers each main/sub pair with the base handler and stores the matching
 * handler under one 64-bit key. HandleNetMsg builds the same key from an incoming message and
 * calls the handler stored for it. Handlers write into shared stores (ActivitiesData,
 * TurntableData, DragonBallData, PlayerData.GlobalData) and then refresh the activity buttons and
 * whichever activity window is open. The send methods are static and take the user ID from
 * TownMain, so any window can call them without an instance.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// 活动消息：领取、礼品码、礼物、转盘请求，以及服务器推送的活动数据、龙珠和跨服战状态、活动公告
/// </summary>
public class ActivitiesNetMsg : GameMsgHandler
{
    /// <summary>
    /// One request layout serves reward claims, gift claims and wheel draws: the user ID plus a
    /// single int whose meaning depends on the sub command it is sent with.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_ActiveRequest
    {
        public uint dwUserID;
        public int iID;
    }

    /// <summary>
    /// The gift code travels as a fixed 32-byte array after the user ID. SendCDKeyRequest always
    /// allocates exactly 32 bytes so the marshalled size stays constant.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct CMD_G_CDKeyRequest
    {
        public uint dwUserID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] cCDKey;
    }

    /// <summary>
    /// Handlers are stored as object in MesParser and cast back to this delegate type when a
    /// message arrives.
    /// </summary>
    private delegate void ReceiveMsg(CMD_Net_Mes data);

    /// <summary>
    /// Keys put the main command in the high 32 bits and the sub command in the low 32 bits. For
    /// example, main 5 with sub 3 gives 5&lt;&lt;32 + 3 = 21474836483.
    /// </summary>
    private XMap<long, object> MesParser = new XMap<long, object>();

    private void Start()
    {
        // Several pairs share one handler: the three wheel refusals all go to TurntableFail, and
        // ActiveNotice is registered under two different main commands.
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, ActiveInfoUpdate);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_REWARD_UPDATE, ActiveRewardUpdate);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_UPDATE, ActiveUpdate);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_DEL, ActiveDel);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_PRESENT_ADD, PresentAdd);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_PRESENT_DESC, PresentDesc);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_PRESENT_SUC, PresentSuc);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_TURNTABLE_UPDATE, TurntableUpdate);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_TURNTABLE_REWARD, TurntableReward);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_TURNTABLE_BROADCAST, TurntableBroadcast);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_TURNTABLE_NO_DIAMOND, TurntableFail);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_TURNTABLE_NO_GOLD, TurntableFail);
        Regist(CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_TURNTABLE_NO_TIMES, TurntableFail);
        Regist(CMD_GAME.MAIN_G_DRAGON_BALL, CMD_GAME.SUB_G_DRAGONBALL, DragonBallInfo);
        Regist(CMD_GAME.MAIN_G_DRAGON_BALL, CMD_GAME.SUB_G_DRAGONBALL_WISHING_SUC, DragonBallWished);
        Regist(CMD_GAME.MAIN_G_CROSS_SERVER, CMD_GAME.SUB_G_CROSS_SERVER_BASEINFO, CrossServerBaseInfo);
        Regist(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_ACTIVENOTICE, ActiveNotice);
        Regist(CMD_GAME.MAIN_G_CHAT_CITY, CMD_GAME.SUB_G_ACTIVENOTICE_UPDATA, ActiveNotice);
    }

    private void Regist(CMD_GAME main, CMD_GAME sub, ReceiveMsg parser)
    {
        RegisterNetEvent(main, sub);
        // Must build the key exactly as HandleNetMsg does, or a registered handler would never be
        // found.
        MesParser.Add(((long)(int)main << 32) + (int)sub, parser);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        long key = ((long)netData.dwMainID << 32) + netData.dwSubID;
        // A pair without a stored handler is dropped silently.
        if (MesParser.ContainsKey(key))
        {
            ((ReceiveMsg)MesParser[key])(netData);
        }
    }

    #region 发送

    /// <summary>
    /// Every request built here carries the current master's user ID, read at send time.
    /// </summary>
    static void Send(CMD_GAME sub, int iID)
    {
        CMD_G_ActiveRequest req = new CMD_G_ActiveRequest();
        req.dwUserID = TownMain.GetMasterInfo().dwUserID;
        req.iID = iID;
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, sub);
    }

    /// <summary>
    /// 请求领取某个活动奖励
    /// </summary>
    public static void SendActiveRequest(int iActiveID)
    {
        Send(CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST, iActiveID);
    }

    /// <summary>
    /// Returns false and sends nothing when data is null. Otherwise it claims the reward for
    /// data.GetID().
    /// </summary>
    public static bool SendActiveRequest(ActivitiesData data)
    {
        if (data == null)
        {
            return false;
        }
        SendActiveRequest(data.GetID());
        return true;
    }

    public static void SendCDKeyRequest(string strKey)
    {
        CMD_G_CDKeyRequest req = new CMD_G_CDKeyRequest();
        req.dwUserID = TownMain.GetMasterInfo().dwUserID;
        // The array starts zero-filled, and the UTF-8 bytes are copied over it, cut at 32. For
        // example, "ABC" sends 3 bytes followed by 29 zeros. A longer code is cut at byte 32, even
        // in the middle of a multi-byte character.
        req.cCDKey = new byte[32];
        byte[] key = Encoding.UTF8.GetBytes(strKey);
        System.Array.Copy(key, req.cCDKey, System.Math.Min(key.Length, req.cCDKey.Length));
        HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, CMD_GAME.SUB_G_CDKEY_REWARD);
    }

    /// <summary>
    /// 领取收到的礼物
    /// </summary>
    public static void SendPresentApply(int iIndex)
    {
        Send(CMD_GAME.SUB_G_ACTIVE_PRESENT, iIndex);
    }

    public static void SendTurntableDraw(int iTurntableID)
    {
        Send(CMD_GAME.SUB_G_TURNTABLE_DRAW, iTurntableID);
    }

    #endregion

    #region 接收

    /// <summary>
    /// 活动定义，须先于活动状态到达
    /// </summary>
    private void ActiveInfoUpdate(CMD_Net_Mes netData)
    {
        // The payload is read from offset 0 as a run of definitions, each applied in turn.
        foreach (G_ActiveEventData info in Converter.Bytes2Structs<G_ActiveEventData>(netData.byteData, 0))
        {
            ActivitiesData.ChangeActivitesReward(info);
        }
    }

    /// <summary>
    /// 活动奖励，奖励显示按iRewardID读取
    /// </summary>
    private void ActiveRewardUpdate(CMD_Net_Mes netData)
    {
        foreach (CMD_G_ActiveRewardUpdate reward in Converter.Bytes2Structs<CMD_G_ActiveRewardUpdate>(netData.byteData, 0))
        {
            // Each reward is stored by its iRewardID, so a later record with the same ID replaces
            // the earlier one.
            PlayerData.GlobalData[PlayerData.DYN_VALUE.VT_REWARD, reward.iRewardID] = reward;
        }
    }

    private void ActiveUpdate(CMD_Net_Mes netData)
    {
        // A known activity updates its existing object. An unknown one is added as new, and the
        // bRemove flag AddData sets is not used afterwards.
        foreach (CMD_G_ActiveEventDataUpdate info in Converter.Bytes2Structs<CMD_G_ActiveEventDataUpdate>(netData.byteData, 0))
        {
            // 活动ID为0只用来关闭活动窗口
            if (info.iActiveID != 0)
            {
                ActivitiesData data = ActivitiesData.GetByID(info.iActiveID);
                if (data != null)
                {
                    data.UpdateState(info);
                }
                else
                {
                    bool bRemove = false;
                    ActivitiesData.AddData(info, ref bRemove);
                }
            }
            // Runs once per record, including records with ID 0, so the open window is refreshed
            // once for each entry.
            Refresh(info);
        }
    }

    private void ActiveDel(CMD_Net_Mes netData)
    {
        // The payload is a plain run of int activity IDs. All of them are removed first, then the
        // windows are refreshed once with null.
        foreach (int iActiveID in Converter.Bytes2Structs<int>(netData.byteData, 0))
        {
            ActivitiesData.Remove(iActiveID);
        }
        Refresh(null);
    }

    /// <summary>
    /// The button list and the dinner display are refreshed on every call. After that, only the
    /// open master window that matches one of the listed types is updated.
    /// </summary>
    private void Refresh(object obj)
    {
        ActivityButtonList.UpdateDisplay();
        FamilyReunionDinner.UpdateDinner();
        MasterWnd wnd = MasterWnd.Wnd;
        // 登录礼包只取自己那几天的已领取更新，其余活动窗口取全部更新和删除
        if (wnd is WndLoginGiftPackage)
        {
            // A null obj, as sent by ActiveDel, gives null data, so the login gift window ignores
            // deletions. It reacts only when an eLoginGift1 activity reaches ACTIVE_RECEVED.
            ActivitiesData data = obj == null ? null : ActivitiesData.GetByID(((CMD_G_ActiveEventDataUpdate)obj).iActiveID);
            if (data != null && data.GetActivityType() == (int)ActivitiesData.E_Activty_Type.eLoginGift1
                && data.GetCompeleteState() == (int)ENUM_ActiveStatus.ACTIVE_RECEVED)
            {
                wnd.UpdateDisplay(obj);
            }
        }
        else if (wnd is ActivitiesMainPanel || wnd is AccumulateChargePanel || wnd is BuyGiftBagPanel || wnd is FirstChargePanel)
        {
            // These windows receive obj as it is, so they must accept null from ActiveDel as well
            // as an update record.
            wnd.UpdateDisplay(obj);
        }
    }

    private void PresentAdd(CMD_Net_Mes netData)
    {
        // The whole run of gifts is added, and CompensationPanel.Check runs afterwards so it sees
        // the new gifts.
        ActivitiesData.AddPresentData(Converter.Bytes2Structs<CMD_G_Present>(netData.byteData, 0));
        CompensationPanel.Check();
    }

    private void PresentDesc(CMD_Net_Mes netData)
    {
        ActivitiesData.AddPresentDesc(Converter.Bytes2Structs<CMD_G_PresentDesc>(netData.byteData, 0));
    }

    private void PresentSuc(CMD_Net_Mes netData)
    {
        // The payload is a single int, passed to DeleteOne. Any open master window is then
        // refreshed with null, whatever its type.
        ActivitiesData.DeleteOne(Converter.Bytes2Int(netData.byteData));
        if (MasterWnd.Wnd != null)
        {
            MasterWnd.Wnd.UpdateDisplay(null);
        }
    }

    /// <summary>
    /// A wheel already known keeps its object (the panel may hold it) and takes the new data.
    /// </summary>
    private void TurntableUpdate(CMD_Net_Mes netData)
    {
        foreach (CMD_G_TurntableInfo info in Converter.Bytes2Structs<CMD_G_TurntableInfo>(netData.byteData))
        {
            // The record's iTurntableID is the lookup key, even though the lookup method is called
            // FindTurnTableByType.
            TurntableData data = TurntableData.FindTurnTableByType(info.iTurntableID);
            if (data != null)
            {
                data.SetNewData(info);
            }
            else
            {
                TurntableData.AddTurntable(info);
            }
        }
    }

    private void TurntableReward(CMD_Net_Mes netData)
    {
        CMD_G_TurntableReward reward = Converter.Bytes2Struct<CMD_G_TurntableReward>(netData.byteData);
        // A reward for a wheel that is not known here is dropped: no count change and no spin.
        TurntableData data = TurntableData.FindTurnTableByType(reward.iTurntableID);
        if (data != null)
        {
            // The remaining count is updated before the spin starts, so the panel reads the new
            // value while it turns.
            data.ReduseTime(reward.iRewardIndex);
            TurntablePanel.TurntalbeRun();
        }
    }

    private void TurntableBroadcast(CMD_Net_Mes netData)
    {
        // AddBroadcast stores the record and returns its text. The second argument is false while
        // the master is in STAT_TURNTABLE.
        string txt = TurntableData.AddBroadcast(Converter.Bytes2Struct<CMD_G_TurntableBroadcast>(netData.byteData));
        // 转盘转动时不刷新城镇聊天，转完后由转盘显示
        ChatMessage.SetStringToSystem(txt, MasterData.Status != MasterData.MasterStatus.STAT_TURNTABLE);
    }

    /// <summary>
    /// The server refused the draw: the panel takes input again and says why.
    /// </summary>
    private void TurntableFail(CMD_Net_Mes netData)
    {
        TurntablePanel.TurntableFail();
        // The panel is released first for every refusal. Only the sub command decides which
        // message is shown.
        switch ((CMD_GAME)netData.dwSubID)
        {
            case CMD_GAME.SUB_G_TURNTABLE_NO_DIAMOND:
                Toast.Show(UILabelEx.Get("请到商城购买幸运袋子获得幸运石"), null);
                break;
            case CMD_GAME.SUB_G_TURNTABLE_NO_GOLD:
                Toast.Show(UILabelEx.Get("您的金币不足！"), null);
                break;
            case CMD_GAME.SUB_G_TURNTABLE_NO_TIMES:
                Toast.Show(UILabelEx.Get("您的次数已用完！"), null);
                break;
        }
    }

    /// <summary>
    /// 龙珠信息；龙珠活动的状态和按钮随之变化
    /// </summary>
    private void DragonBallInfo(CMD_Net_Mes netData)
    {
        CMD_G_DragonBallInfo info = Converter.Bytes2Struct<CMD_G_DragonBallInfo>(netData.byteData);
        // Both fields are overwritten from the server record, and any non-zero bWished byte counts
        // as true.
        DragonBallData.myData.m_iBallCount = info.iBallCount;
        DragonBallData.myData.m_bWished = info.bWished != 0;
        ActivityButtonList.UpdateDisplay();
    }

    private void DragonBallWished(CMD_Net_Mes netData)
    {
        // The success message has no body that is read, so only the flag changes and the ball
        // count stays as it was.
        DragonBallData.myData.m_bWished = true;
        ActivityButtonList.UpdateDisplay();
    }

    /// <summary>
    /// 跨服战状态，部落对战和部落BOSS活动开启与否随之变化
    /// </summary>
    private void CrossServerBaseInfo(CMD_Net_Mes netData)
    {
        CMD_G_CrossServerBaseInfo info = Converter.Bytes2Struct<CMD_G_CrossServerBaseInfo>(netData.byteData);
        // The int is cast straight to ServerClanPvPState without a range check.
        ServerClanPvPData.myData.m_eState = (ServerClanPvPState)info.iState;
        ActivityButtonList.UpdateDisplay();
    }

    /// <summary>
    /// 活动公告：登录时和更新时都带来全部公告，按到达顺序存放，公告窗口显示第一条
    /// </summary>
    private void ActiveNotice(CMD_Net_Mes netData)
    {
        CMD_G_Announcement[] list = Converter.Bytes2Structs<CMD_G_Announcement>(netData.byteData);
        // The whole announcement entry is cleared before refilling. A shorter list therefore
        // leaves no earlier notice behind at a higher index.
        PlayerData.GlobalData[(int)GlobalDataType.AnnouncementInfo] = null;
        for (int i = 0; i < list.Length; i++)
        {
            // Notices are stored at indexes 0 to n-1 in the order they arrived.
            PlayerData.GlobalData[(int)GlobalDataType.AnnouncementInfo, i] = list[i];
        }
    }

    #endregion
}
