using UnityEngine;

/// <summary>
/// The scene that brings the game's data up to date before the login.
/// </summary>
public class UpdateScene : MonoBehaviour
{
    /// <summary>
    /// The root of the game's data files (story scripts and tables).
    /// </summary>
    public static string GetDataPath()
    {
        return Application.dataPath;
    }
}
