using UnityEngine;

/// <summary>
/// Starts its clip as background music when the object starts.
/// </summary>
public class AudioBgm : MonoBehaviour {
    public AudioClip m_bgm;
	// Use this for initialization
	void Start () {
        AudioMain.PlayMusicAudio(m_bgm);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
