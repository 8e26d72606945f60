using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The clan boss's reward chests: six normal ones, then six VIP ones, each named after the member
/// who opened it; a click on a chest claims it.
/// </summary>
public class ClanRelicView : MasterWnd
{
    public GameObject m_goChests;

    /// <summary>
    /// The monster a boss row names.
    /// </summary>
    public static G_MonsterBaseInfo GetBossData(ref G_FightTeamUpgrade upgrade)
    {
        G_MonsterBaseInfo mo = new G_MonsterBaseInfo();
        ScriptInfo.GetMonsterBaseInfoData(upgrade.iMonsterID, ref mo);
        return mo;
    }

    protected override IEnumerator InitDisplay()
    {
        // A timed boss keeps the opened chests in its own table.
        XMap<long, ValueType> opened = ClanData.MyData.GetDict((int)(ClanData.m_bTimeBoss ? FightTeamDataType.TimeBossInfo : FightTeamDataType.SummonInfo));
        for (int i = 0; i < 12; i++)
        {
            RelicRewardEntry chest = AssetBundleLoader.AddChild("DynamicPrefabs/UIUnit/RelicRewardEntry", m_goChests).GetComponent<RelicRewardEntry>();
            chest.index = i;
            chest.type = i < 6 ? RelicRewardEntry.TYPE.Normal : RelicRewardEntry.TYPE.VIP;
            chest.transform.localPosition = new Vector3(i % 6 * RelicRewardEntry.Width, -(i / 6) * RelicRewardEntry.Width, 0);
            foreach (FightTeamSummonItem item in opened.Values)
            {
                if (item.iChestIndex == i)
                    chest.dwPlayer = item.dwUserID;
            }
        }
        yield break;
    }

    /// <summary>
    /// A chest just opened (a FightTeamSummonItem) shows the member who opened it.
    /// </summary>
    public override void UpdateDisplay(object obj)
    {
        if (!(obj is FightTeamSummonItem))
            return;
        FightTeamSummonItem item = (FightTeamSummonItem)obj;
        foreach (RelicRewardEntry chest in m_goChests.GetComponentsInChildren<RelicRewardEntry>())
        {
            if (chest.index == item.iChestIndex)
                chest.dwPlayer = item.dwUserID;
        }
    }
}
