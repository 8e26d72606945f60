/// <summary>
/// 活动主窗口的活动类型 (G_ActiveEventData.iType)
/// </summary>
public enum ActivitiesType
{
    /// <summary>
    /// Each number must equal the matching G_ActiveEventData.iType value. The gaps are types this
    /// enum does not name.
    /// </summary>
    eZijinActivation = 20,      ///累计充值
    ePhoneVerification = 23,    ///绑定手机
    eFirstCharge = 26,          ///首充礼包
    eBuyGiftBag = 29,           ///购买礼包
    eLotteryActivation = 34,    ///幸运抽奖
    eHappyShopping = 37,        ///打折商品
    ePlusCredits = 41,          ///充值加送
    eQingjinActivation = 42,    ///累计消费
    eCushionPrize = 43,         ///保底奖励
}
