using UnityEngine;

/// <summary>
/// 排行榜消息：奖励领取成功 marks the reward slot that sent the claim claimed.
/// </summary>
public class TopNetMsg : GameMsgHandler
{
    private void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_REWARD_SUC);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        // The claimed mark, as a plunder row shows a reward already taken.
        Item itemUi = LeaderboardItemSlot.mObjGetReward.GetComponentInChildren<Item>();
        itemUi.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "gd_436";
    }
}
