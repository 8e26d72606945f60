using UnityEngine;

/// <summary>
/// The guides that take the player to a screen.
/// </summary>
public static class GuideConfig
{
    /// <summary>
    /// Takes the player to the title window; unless bForce, not over a window the player has open.
    /// </summary>
    public static void GuideTitleWnd(GameObject parent, bool bForce)
    {
        if (bForce || MasterWnd.Wnd == null)
        {
            MasterWnd.Create("MasterTitle", parent);
        }
    }
}
