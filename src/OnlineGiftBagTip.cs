/*
 * Opens the online gift tip prefab. Once it is created, the tip starts its countdown from the
 * activity's remaining time and lays out the reward icons.
 */
using UnityEngine;

/// <summary>
/// 在线礼包提示：倒计时和奖励
/// </summary>
public class OnlineGiftBagTip : MasterWnd
{
    public CityTime m_time;
    public GameObject m_objReward;

    public static void Show(ActivitiesData data)
    {
        Create("Activities/OnlineGiftBagTip", null, go =>
        {
            go.GetComponent<OnlineGiftBagTip>().Init(data);
        });
    }

    void Init(ActivitiesData data)
    {
        m_time.SetTime(data.GetCompeletLeftTime(), false, null);
        SortChildren.Sort(data.SetReward(m_objReward), 85, 85, 1, 4, SortChildren.Side.Left, false);
    }
}
