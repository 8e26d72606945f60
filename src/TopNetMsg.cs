using UnityEngine;

/// <summary>
/// 排行榜消息：the rankings' reward states, stored by ranking type in MyData[MAIN_G_TOP_ENV, type];
/// 奖励领取成功 carries the claimed state, stored the same way, and marks the reward slot that sent the
/// claim claimed.
/// </summary>
public class TopNetMsg : GameMsgHandler
{
    private void Start()
    {
        RegisterNetEvent(CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_RANKINGLIST_INFO);
        RegisterNetEvent(CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_REWARD_SUC);
    }

    public override void HandleNetMsg(CMD_Net_Mes netData)
    {
        foreach (CMD_G_RankingListStatus status in Converter.Bytes2Structs<CMD_G_RankingListStatus>(netData.byteData))
        {
            PlayerData.MyData[(int)CMD_GAME.MAIN_G_TOP_ENV, (int)status.iType] = status;
        }
        if (netData.dwSubID != (uint)CMD_GAME.SUB_G_TOP_REWARD_SUC)
        {
            return;
        }
        // The claimed mark, as a plunder row shows a reward already taken.
        Item itemUi = LeaderboardItemSlot.mObjGetReward.GetComponentInChildren<Item>();
        itemUi.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "gd_436";
    }
}
