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

    /// <summary>
    /// A dungeon stage to take the player to.
    /// </summary>
    public class InfoDungeon
    {
        public int iSceneID;

        public InfoDungeon(int iSceneID, int iDifficulty, bool bFlag, bool bCamp)
        {
            this.iSceneID = iSceneID;
        }
    }

    /// <summary>
    /// Takes the player to the dungeon map with that stage selected.
    /// </summary>
    public static void GuideDungeon(InfoDungeon info, bool bForce)
    {
        DuplicateScenario.sceneSelectID = info.iSceneID;
        WndBase.Create("DuplicateScenario", null, null);
    }
}
