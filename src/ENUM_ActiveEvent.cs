/// <summary>
/// 主城活动按钮的活动类型 (G_ActiveEventData.iType)
/// </summary>
public enum ENUM_ActiveEvent
{
    /// <summary>
    /// The explicit values carry the meaning, not the order. They are compared with the iType the
    /// server sends, so gaps between them are expected and none may be renumbered.
    /// </summary>
    ENUM_ActiveEvent_NeigouCard = 3,            ///月卡
    ENUM_ActiveEvent_UnionAward = 20,           ///累计充值
    ENUM_ActiveEvent_OnLine = 21,               ///在线礼包
    ENUM_ActiveEvent_BindPhone = 23,            ///绑定手机
    ENUM_ActiveEvent_VIP = 27,                  ///VIP礼包
    ENUM_ActiveEvent_UsesGift = 28,             ///礼品码
    ENUM_ActiveEvent_Daily = 30,                ///连续登录送礼
    ENUM_ActiveEvent_LimitGift = 31,            ///限购礼包
    ENUM_ActiveEvent_ChargeGif = 33,            ///充值送钻
    ENUM_ActiveEvent_AniversaryLottery = 34,    ///幸运抽奖
    ENUM_ActiveEvent_Clan = 38,                 ///部落对战
    ENUM_ActiveEvent_ClanBoss = 39,             ///部落BOSS
    ENUM_ActiveEvent_BossWorld = 40,            ///韦席尔
    ENUM_ActiveEvent_ConsumeAward = 42,         ///累计消耗
    ENUM_ActiveEvent_GIFTPACKAGE = 109,         ///登录礼包
}
