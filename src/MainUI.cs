/*
 * Exposes the last awoken MainUI through Singleton and reports whether the daily sign-in reward is
 * unclaimed.
 */
using UnityEngine;

/// <summary>
/// 主界面
/// </summary>
public class MainUI : MonoBehaviour
{
    public static MainUI Singleton = null;

    void Awake()
    {
        Singleton = this;
    }

    /// <summary>
    /// 今天的签到奖励还没有领取
    /// </summary>
    public bool CalcDailyStatus()
    {
        // bReward stays 0 until MasterMessage sets it to 1 on SUB_G_SIGN_REWARD_SUC.
        return PlayerData.MyData.GetData<CMD_G_DailyLogin>((int)PlayerDataType.SignIn).bReward == 0;
    }
}
