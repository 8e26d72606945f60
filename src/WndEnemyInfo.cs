/// <summary>
/// The window of the selected stage. bExit is set while it is on its way or open, so the stages
/// take no other click until it closes.
/// </summary>
public class WndEnemyInfo : MasterWnd
{
    public static bool bExit;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        bExit = false;
    }
}
