/*
 * Keeps the player's VIP state in statics set from the server: the grade, the seconds left and the
 * realtime clock reading when they arrived. IsVIP subtracts the realtime elapsed since then from
 * the seconds left, so membership lapses locally without a new message. The privilege queries read
 * G_VipPrivilege rows for the current grade only while that holds.
 */
using UnityEngine;

/// <summary>
/// VIP数据：等级、剩余时间和待领取的礼包
/// </summary>
public class VIPData
{
    static int m_iGrade = 0;
    static int m_iLeftTime = 0;
    static float m_fSaveTime = 0;
    static int m_iGiftID = 0;

    public static void SetVIPInfo(int iGrade, int iLeftTime)
    {
        m_iGrade = iGrade;
        m_iLeftTime = iLeftTime;
        m_fSaveTime = Time.realtimeSinceStartup;
    }

    public static void SetGiftID(int iGiftID)
    {
        m_iGiftID = iGiftID;
    }

    public static int GetGrade()
    {
        return m_iGrade;
    }

    public static bool IsVIP()
    {
        // Example: 100 seconds left, saved at realtime 50, is still VIP at 149.9 but no longer at
        // 150. A grade of 0 is never VIP.
        return m_iGrade > 0 && m_iLeftTime - (Time.realtimeSinceStartup - m_fSaveTime) > 0;
    }

    /// <summary>
    /// 已是最高等级：没有更高的VIP等级
    /// </summary>
    public static bool IsVIPFull()
    {
        G_VipType vipType = new G_VipType();
        // Full means the config has no G_VipType row for the next grade; a lapsed VIP is never
        // full.
        return IsVIP() && ScriptInfo.GetVipTypeInfo(m_iGrade + 1, ref vipType) == 0;
    }

    public static int GetGiftID()
    {
        return m_iGiftID;
    }

    public static bool GetCanOneKeyHarvest()
    {
        return GetPrivilegeInfoByType(E_VIP_Define.VIP_PRIVILEGE_HARVEST_ONCE) > 0;
    }

    /// <summary>
    /// 当前VIP等级的特权值，不是VIP为0
    /// </summary>
    public static float GetPrivilegeInfoByType(E_VIP_Define eType)
    {
        G_VipPrivilege privilege = new G_VipPrivilege();
        if (!IsVIP() || ScriptInfo.GetVipPrivilege(m_iGrade, (int)eType, ref privilege) == 0)
        {
            return 0;
        }
        return privilege.fPriProperty;
    }

    /// <summary>
    /// 拥有该特权的最低VIP等级，没有返回-1
    /// </summary>
    public static int GetVipGradeByPrivilegeType(E_VIP_Define eType, ref G_VipPrivilege privilege)
    {
        G_VipType vipType = new G_VipType();
        // Grades are tried upward from 1 until one has no G_VipType row, and the first with a
        // positive fPriProperty is returned. privilege is overwritten by each row found, so on -1
        // it holds the last row read, or the caller's value if none was found.
        for (int iGrade = 1; ScriptInfo.GetVipTypeInfo(iGrade, ref vipType) != 0; iGrade++)
        {
            if (ScriptInfo.GetVipPrivilege(iGrade, (int)eType, ref privilege) != 0 && privilege.fPriProperty > 0)
            {
                return iGrade;
            }
        }
        return -1;
    }
}
