using UnityEngine;

/// <summary>
/// The stages of the entered world: the map holding a child per stage (named by its ID), the
/// player's stars per stage and difficulty, and the stage selected last.
/// </summary>
public class DuplicateScenario : WndBase
{
    public static GameObject EnemyMap;
    public static XMap<int, SceneInfoEx[]> mSceneInfoEx = new XMap<int, SceneInfoEx[]>();
    public static int sceneSelectID;
    public static int iDifficultyCur;

    /// <summary>The half-stars earned in the entered world.</summary>
    public static int starNumCur;
}
