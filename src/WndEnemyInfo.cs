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

    protected override void OnDestroy()
    {
        base.OnDestroy();
        bExit = false;
    }
}
