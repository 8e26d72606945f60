/*
 * Client-side state for each turntable, kept in a static map keyed by turntable ID, plus one
 * shared log of prize broadcasts. AddTurntable wraps the server info and loads the table's base
 * row, and SetNewData replaces the server data and reloads that row. Remaining spins are the base
 * count plus the VIP privilege minus the used count, and ReduseTime records the prize index while
 * adding one to that count. Broadcasts are turned into colored text and appended to a log kept
 * near 10240 characters.
 */
using System;
using UnityEngine;

public class TurntableData
{
    #region Constructor
    private const int MAX_TURNTABLE_NUM = 3;
    private const int MAX_REWARD_NUM = 8;
    private TurntableData(CMD_G_TurntableInfo param)
    {
        SetNewData(param);
    }
    #endregion
    #region Member

    private int m_iRewardIndex = 0;
    private CMD_G_TurntableInfo m_netData = new CMD_G_TurntableInfo();
    private G_TurntableBase m_baseInfo = new G_TurntableBase();

    #endregion

    #region MyRegion
    public enum E_TurntableID
    {
        eNomal = 1,
        eSilver = 2,
        eGold = 3
    }

    public TurntableData(E_TurntableID eID)
    {
        CMD_G_TurntableInfo netData = new CMD_G_TurntableInfo();
        netData.iTurntableID = (int)eID;
        this.SetNewData(netData);
        // Setting the used count to base plus VIP makes GetLeftTime return 0 for this locally
        // built table at creation.
        m_netData.iCount = m_baseInfo.iCountMax + GetVIPTime();
    }

    private static string m_strTurntableBroadcast = string.Empty;
    // ID，TurntableData 
    private static XMap<int, object> m_turntableList = new XMap<int, object>();

    public static TurntableData FindHasCountTurntable()
    {
        foreach (TurntableData it in m_turntableList.Values)
        {
            // Returns the first table in map enumeration order that has spins left, or null.
            if (it.GetLeftTime() > 0)
            {
                return it;
            }
        }
        return null;
    }

    public static TurntableData FindTurnTableByType(int iID)
    {
            int iKey = MakeKey(iID);
        return FindTurnTableByKey(iKey);
    }

    /// <summary>
    /// Returns null when no table is stored under the key.
    /// </summary>
    public static TurntableData FindTurnTableByKey(int iKey)
    {
        object obj = null;
        m_turntableList.TryGetValue(iKey, out obj);
        return (TurntableData)obj; 
    }

    public static TurntableData FindActiveTurnTable()
    {
        TurntableData turnTable = null;
        // IDs 1 to 3 are checked in order, stopping at the first table with spins left; if none
        // has any, the last table found is returned, and null if none exists.
        for (int i = 1; i < (int)E_TurntableID.eGold + 1; ++i)
        {
            TurntableData it = FindTurnTableByType(i);
            if (it != null)
            {
                    turnTable = it;
                    if (turnTable.GetLeftTime() > 0)
                    {
                        break;
                    }
            }
        }
        return turnTable;
    }

    public static TurntableData AddTurntable(CMD_G_TurntableInfo param)
    {
        TurntableData handle = new TurntableData(param);
        int iKey = MakeKey(param.iTurntableID);
        m_turntableList.Add(iKey, handle);
        return handle;
    }

    #endregion
    #region Method
    /// <summary>
    /// The key is the turntable ID itself, so lookups by type and by key are interchangeable.
    /// </summary>
    private static int MakeKey(int iType)
    {
        return iType;
    }
    /// <summary>
    /// Set new data with param.
    /// </summary>
    /// <param name="param"></param>
    public void SetNewData(CMD_G_TurntableInfo param)
    {
        m_netData = param;
        InitBaseInfo();
    }

    public CMD_G_TurntableInfo GetData()
    {
        return m_netData;
    }

    public G_TurntableBase GetBase()
    {
        return m_baseInfo;
    }

    public G_TurntableRelation GetRelation()
    {
        G_TurntableRelation info = new G_TurntableRelation();
        if (ScriptInfo.G_GetTurntableRelation(m_netData.iTurntableID, ref info) == 0)
        {
            Debug.LogError("error id = " + m_netData.iTurntableID);
        }
        return info;
    }

    public G_NomalValue[] GetRewards()
    {
        return m_netData.reward;
    }

    public G_NomalValue GetRewardByIndex(int iIndex)
    {
        // An index at or past the reward count logs an error and returns a new empty value.
        if (iIndex >= m_netData.reward.Length)
        {
            Debug.LogError("error index = " + iIndex);
            return new G_NomalValue();
        }
        return m_netData.reward[iIndex];
    }

    private void InitBaseInfo()
    {
        // A zero return means the table has no base row for this ID, which is only logged.
        if (ScriptInfo.G_GetTurntableBase(m_netData.iTurntableID, ref m_baseInfo) == 0)
        {
            Debug.LogError("error type = " + m_netData.iTurntableID);
        }
    }

    public void ReduseTime(int iIndex)
    {
        m_iRewardIndex = iIndex;
        // iCount is the number of spins used, so raising it lowers GetLeftTime by one.
        ++m_netData.iCount;
    }

    public G_NomalValue GetReward()
    {
        return m_netData.reward[m_iRewardIndex];
    }

    public int GetBaseTime()
    {
        return m_baseInfo.iCountMax;
    }

    public int GetVIPTime()
    {
        return (int)VIPData.GetPrivilegeInfoByType(E_VIP_Define.VIP_PRIVILEGE_TURNTABLE);
    }

    public int GetLeftTime()
    {
        return GetBaseTime() + GetVIPTime() - m_netData.iCount;
    }

    public int GetTurntableType()
    {
        return MakeKey(m_netData.iTurntableID);
    }

    public int GetRewardIndex()
    {
        return m_iRewardIndex;
    }

    public static string AddBroadcast(CMD_G_TurntableBroadcast bd)
    {
        string broadcast = DecodeBroadcast(bd);
        m_strTurntableBroadcast += broadcast + "\n";
        // Past 10240 characters, the oldest line up to the first newline is dropped once per call,
        // so the log can stay slightly above the limit.
        if (m_strTurntableBroadcast.Length > 1024 * 10)
        {
            int iIndex = m_strTurntableBroadcast.IndexOf('\n');
            m_strTurntableBroadcast = m_strTurntableBroadcast.Substring(iIndex + 1);
        }
        return broadcast;
    }

    private static string DecodeBroadcast(CMD_G_TurntableBroadcast bd)
    {
        string strPerson = GlobalMethod.SetStringColor(Converter.RealTrim(bd.cNickName), "fc7f00");
        string strBroadcast = GlobalMethod.SetStringColor(UILabelEx.Get("转盘"), "fc7f00");
        string strReward = GlobalMethod.SetStringColor(DecodeReward(bd.reward), "ff20dc");
        return strPerson + UILabelEx.Get("通过") + strBroadcast + GlobalMethod.SetStringColor(UILabelEx.Get("幸运地获得"), "fee9a8") + strReward;
    }

    private static string DecodeReward(G_NomalValue reward)
    {
        string strReward;
        switch (reward.iType)
        {
            case (int)E_RewardType.TYPE_MONEY:
                // Money rewards take their name from PropItem.m_itemName indexed by the reward ID;
                // item rewards read the name from the item table.
                strReward = UILabelEx.Get(PropItem.m_itemName[reward.iID]) + "x" + reward.iCount;
                break;
            case (int)E_RewardType.TYPE_ITEM:
                G_ItemBase itemBase = new G_ItemBase(); 
                if (!ScriptInfo.GetItemBase(reward.iID, ref itemBase))
                {
                    Debug.LogError("error item id = " + reward.iID);
                }
                strReward = UILabelEx.Get(Converter.RealTrim(itemBase.szName)) + "x" + reward.iCount;
                break;
            default:
                strReward = "错误的配置！";
                break;
        }
        return strReward;
    }

    public static string GetBroadcast()
    {
        return m_strTurntableBroadcast;
    }

    public int GetDiamondCost()
    {
        return m_baseInfo.iDiamodCF;
    }

    public int GetGoldCost()
    {
        // The gold price is computed from iGold and iGoldCF for the spin about to be made, iCount
        // + 1.
        return ScriptMethod.G_GetTurntableDraw(
            m_baseInfo.iGold,
            m_baseInfo.iGoldCF,
            m_netData.iCount + 1
            );
    }

    public bool GetActiveStatus()
    {
        // Any nonzero iOpen counts as open.
        return 0 != m_netData.iOpen;
    }

    #endregion
}
