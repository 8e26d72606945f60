using UnityEngine;

/// <summary>The leaderboard window: one list per ranking, switched by the LBTabButton tabs.</summary>
public class WndLeaderboard : MasterWnd
{
    public enum EActiveLeaderboard
    {
        Level,
        Power,
        Team,
        Chain,
        Name,
        Flag,
        Plunder,
        Arena,
    }

    public GameObject[] m_Lists;//每个排行榜一个列表

    public void ChangeTab(EActiveLeaderboard tab)
    {
        for (int i = 0; i < m_Lists.Length; i++)
        {
            m_Lists[i].SetActive(i == (int)tab);
        }
    }
}
