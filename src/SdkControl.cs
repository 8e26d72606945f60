using UnityEngine;

/// <summary>
/// Base of the channel SDK controls.
/// </summary>
public abstract class SdkControl : MonoBehaviour
{
    public static SdkControl Instance;

    /// <summary>
    /// The sub-channel id; 0 when the channel has none.
    /// </summary>
    public virtual int subVandor
    {
        get { return 0; }
    }
}
