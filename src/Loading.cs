using UnityEngine;

/// <summary>
/// The loading scene: a level is reached through it, NextLevelName telling which.
/// </summary>
public class Loading : MonoBehaviour
{
    public static string NextLevelName = string.Empty;

    public static void LoadLevel(string name)
    {
        NextLevelName = name;
        Application.LoadLevel("Loading");
    }

    /// <summary>The music of a level, loaded before the level is.</summary>
    public static AudioClip PreloadSceneMusic(string name)
    {
        return AssetBundleLoader.LoadAudio("Audio/Music/" + name);
    }
}
