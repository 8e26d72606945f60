using UnityEngine;

/// <summary>
/// The window of the selected stage. bExit is set while it is on its way or open, so the stages
/// take no other click until it closes.
/// </summary>
public class WndEnemyInfo : MasterWnd
{
    public static bool bExit;

    public GameObject mButtonRaids;

    void Start()
    {
        GlobalMethod.RegistObjectMessage(mButtonRaids, gameObject, "ButtonRaids");
    }

    /// <summary>
    /// Raids the selected stage instead of fighting it.
    /// </summary>
    void ButtonRaids()
    {
        MasterWnd.Create("Duplicate/WndTrusteeship");
    }

    /// <summary>
    /// The diamonds the selected stage costs to enter (negative, like the master's changes).
    /// </summary>
    public static int m_DiamondNum;

    /// <summary>
    /// Enters the selected stage's battle, the way the story does, once the diamonds cover its
    /// cost; otherwise offers the recharge.
    /// </summary>
    public static void CheckBattle()
    {
        if (TownMain.GetMasterInfo().iDiamond + m_DiamondNum < 0)
        {
            PopUpWindow.PopUpDiamondAskBuy();
            return;
        }
        BattleMain.m_BattleType = BattleMain.BattleType.Scene;
        BattleMain.m_bMultiplayerBattle = false;
        Loading.LoadLevel("Battle");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        bExit = false;
    }
}
