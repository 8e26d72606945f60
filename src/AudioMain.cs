/*
 * Plays one-shot sounds, each on its own new GameObject tracked in listSource, and one looping
 * music source that is created once and kept across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sounds (one object each, removed by its AudioControl when done) and the music.
/// </summary>
public static class AudioMain
{
    public const string AUDIO_NAME_TAG_SHIFT = "Audio/tag_shift";
    public const string AUDIO_NAME_OPEN = "Audio/open";
    public const string AUDIO_NAME_CLOSE = "Audio/close";
    public const string AUDIO_NAME_STRENGTHEN_SUC = "Audio/strengthen_suc";
    public const string AUDIO_NAME_FIREWORKS = "Audio/fireworks";
    public const string AUDIO_NAME_BUILD = "Audio/build";

    /// <summary>
    /// New always plays; NotOver skips the sound while the same clip is still playing.
    /// </summary>
    public enum STYLE
    {
        New,
        NotOver
    }

    static List<AudioSource> listSource = new List<AudioSource>();
    static AudioSource m_music;

    public static void PlaySoundAudio(string name, STYLE style = STYLE.New)
    {
        PlaySoundAudio(AssetBundleLoader.LoadAudio(name), style);
    }

    public static void PlaySoundAudio(AudioClip clip, STYLE style = STYLE.New)
    {
        // A missing clip, for example a failed load by name, plays nothing and creates no object.
        if (clip == null)
            return;
        if (style == STYLE.NotOver)
        {
            // Only NotOver scans the list. The null check skips sources whose objects have already
            // been destroyed.
            foreach (AudioSource s in listSource)
            {
                if (s != null && s.clip == clip && s.isPlaying)
                    return;
            }
        }
        GameObject go = new GameObject("Audio_" + clip.name);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        // The AudioControl receives the source so it can remove itself from listSource through
        // RemoveSource.
        AudioControl control = go.AddComponent<AudioControl>();
        control.source = source;
        listSource.Add(source);
    }

    public static void PlayMusicAudio(AudioClip clip)
    {
        // The music object is created on first use. DontDestroyOnLoad keeps it, and the current
        // track, alive across scene loads.
        if (m_music == null)
        {
            GameObject go = new GameObject("Music");
            Object.DontDestroyOnLoad(go);
            m_music = go.AddComponent<AudioSource>();
            m_music.loop = true;
        }
        // Assigning and playing restarts the music, even when the same clip is already playing.
        m_music.clip = clip;
        m_music.Play();
    }

    /// <summary>
    /// Entries that are not removed here stay in listSource and are scanned by every NotOver call.
    /// </summary>
    public static void RemoveSource(AudioSource source)
    {
        listSource.Remove(source);
    }
}
