using UnityEngine;

/// <summary>
/// A button with an effect that shows while it is enabled and not held down.
/// </summary>
public class EffectButton : MonoBehaviour
{
    public GameObject nomalEffect;
    public bool m_bEnabled = true;

    protected virtual void OnPress(bool pressed)
    {
        if (nomalEffect != null)
            nomalEffect.SetActive(enabled && m_bEnabled && !pressed);
    }
}
