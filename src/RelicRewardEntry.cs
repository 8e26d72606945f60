/*
 * One chest in a clan reward list. Setting dwPlayer records who opened the chest and shows that
 * member's nickname. A click checks the player's earlier claims against the normal and VIP limits
 * and, if the claim is allowed, sends a reward request. ClanData.m_bTimeBoss chooses between the
 * help-summon path and the time-boss path. Toggle only swaps the chest background by type.
 */
using System;
using UnityEngine;

public class RelicRewardEntry : Unit
{
    public const float Width = 115;
    const int NORMAL_CHEST = 6;
    const int VIP_CHEST = 6;

    public enum TYPE
    {
        Normal,
        VIP,
    }

    /// <summary>
    /// Chooses which pair of background sprites Toggle uses.
    /// </summary>
    public TYPE type;
    public UILabel lbName;
    /// <summary>
    /// Chest index sent with the request. Indexes below VIP_CHEST count as normal chests and the
    /// rest as VIP chests.
    /// </summary>
    public int index;

    uint uplayer;
    public uint dwPlayer
    {
        get
        {
            return uplayer;
        }
        set
        {
            uplayer = value;
            var data = ClanData.MyData.GetData<CMD_G_FightTeamMember>((int)FightTeamDataType.MemberInfo, uplayer);
            lbName.text = data.cNickName;
        }
    }

    bool m_bTimeBoss { get { return ClanData.m_bTimeBoss; } }

    void Start()
    {
        // A chest with no opener shows an empty name when it starts.
        if (uplayer == 0) lbName.text = string.Empty;
    }

    void Update()
    {
    }

    void OnClick()
    {
        // Every failed check throws a ToastException, which the catch below shows to the player,
        // so nothing is sent after a failed check.
        try
        {
            if (dwPlayer != 0)
                throw new ToastException(UILabelEx.Get("这个宝箱已经被打开了！"));

            var dwUserID = PlayerData.MyData.UserID;
            int iUserIndex = -1;
            int iNormalChestIndex = -1;
            // iVIPChestIndex stays 0 unless a VIP claim is found, which works because every VIP
            // index is at least 6.
            int iVIPChestIndex = 0;

            // 检查是否已领取过宝箱
            XMap<long, ValueType> dict = ClanData.MyData.GetDict((int)FightTeamDataType.SummonInfo);
            if (m_bTimeBoss) dict = ClanData.MyData.GetDict((int)FightTeamDataType.TimeBossInfo);
            foreach (FightTeamSummonItem item in dict.Values)
            {
                if (item.dwUserID == dwUserID)
                {
                    // Records the player's own normal and VIP claims. An entry with chest 7 sets
                    // iVIPChestIndex to 7, so clicking chest 8 is refused as a second VIP claim. A
                    // VIP chest also requires VIPData.IsVIP().
                    if (item.iChestIndex < VIP_CHEST) iNormalChestIndex = item.iChestIndex;
                    else iVIPChestIndex = item.iChestIndex;
                }
            }

            // -1 means no normal claim yet: a claim of chest 0 blocks a second normal claim too.
            if (index < VIP_CHEST)
            {
                // 宝箱索引小于6，代表普通宝箱
                // 检查过是否已领取过普通宝箱
                if (iNormalChestIndex != -1)
                    throw new ToastException(UILabelEx.Get("您已经领取了一个普通宝箱"));
            }
            else
            {
                // 宝箱索引大于等于6，代表VIP宝箱
                // 检查是否已经是VIP
                if (!VIPData.IsVIP()) throw new ToastException(UILabelEx.Get("您不是VIP，不能领取VIP宝箱"));

                // 检查是否已领取过VIP宝箱
                if (iVIPChestIndex != 0)
                    throw new ToastException(UILabelEx.Get("您已经领取了一个VIP宝箱"));
            }

            // 查找自己的用户索引
            if (!m_bTimeBoss)
            {
                var info = ClanData.MyData.GetData<CMD_G_FightTeamHelpSummonInfo>((int)FightTeamDataType.HelpSummonResult);
                // The player's position in the help-summon list is sent with the request, and a
                // player who is not listed is refused.
                for (int i = 0; i < info.dwHelpSummonID.Length; ++i)
                {
                    if (dwUserID == info.dwHelpSummonID[i])
                    {
                        iUserIndex = i;
                        break;
                    }
                }
                if (iUserIndex == -1)
                    throw new ToastException(UILabelEx.Get("您没有参加本次挑战，不能打开宝箱"));

                var data = new CMD_G_FightTeamSummonReward()
                {
                    dwFTID = ClanData.MyData.ClanID,
                    dwUserID = dwUserID,
                    iChestIndex = index,
                    iUserIndex = iUserIndex,
                };
                ClanEventSender.Sender.SendClanMessage(data, CMD_GAME.SUB_G_FIGHTTEAM_SUMMON_REWARD);
            }
            else
            {
                // Time-boss rewards send only the user and the chest index.
                var data = new CMD_G_FTTimeBossReward()
                {
                    dwUserID = dwUserID,
                    iIndex = index
                };
                ClanEventSender.Sender.SendClanMessage(data, CMD_GAME.SUB_G_FIGHTTEAM_TIMEBOSS_REWARD);
            }
        }
        catch (ToastException e)
        {
            e.Handle();
        }
    }

    public override void Toggle(bool bToggle, string color = "")
    {
        // Unlike the base Toggle, this makes no skin lookup and leaves GetPressed unchanged.
        var bg = cachedTransform.Find("Bg").GetComponent<UISprite>();
        if (type == TYPE.Normal)
            bg.spriteName = bToggle ? "win_baoxiang1_2" : "win_baoxiang1_1";
        else if (type == TYPE.VIP)
            bg.spriteName = bToggle ? "win_baoxiang2_2" : "win_baoxiang2_1";
    }
}
