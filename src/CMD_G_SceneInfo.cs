using System.Runtime.InteropServices;

/// <summary>The player's stars (in halves) on a stage and difficulty.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_G_SceneInfo
{
    public int iSceneID;
    public int iDifficulty;
    public int iSceneStar;
}
