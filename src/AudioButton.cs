/*
 * Plays a button sound through AudioMain when the NGUI event picked by trigger fires on this
 * object. If no clip is assigned in the inspector, Start loads a default one.
 */
using UnityEngine;

/// <summary>
/// 按钮的音效
/// </summary>
public class AudioButton : MonoBehaviour {
    public AudioClip m_btSound;
    public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

    public Trigger trigger = Trigger.OnClick;
	// Use this for initialization
	void Start () {
        // The fallback runs only once, in Start, so a clip cleared later is not reloaded.
        if (m_btSound == null)
        {
            m_btSound = AssetBundleLoader.LoadAudio(AudioMain.AUDIO_NAME_TAG_SHIFT);
        }
	}

	void OnHover(bool isOver)
	{
		if (enabled)
		{
            // One hover or press message carries both directions, so each trigger value reacts to
            // only one of them.
            if ((isOver && trigger == Trigger.OnMouseOver) ||
                (!isOver && trigger == Trigger.OnMouseOut)
            )
            {
                AudioMain.PlaySoundAudio(m_btSound);
            }
		}
	}

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if ((isPressed && trigger == Trigger.OnPress) ||
                (!isPressed && trigger == Trigger.OnRelease)
                )
            {
                AudioMain.PlaySoundAudio(m_btSound);
            }
        }
    }

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            AudioMain.PlaySoundAudio(m_btSound);
        }
    }
}
