using UnityEngine;

/// <summary>
/// The base of the tips shown over the screens, in the shared sub panel (Unit.goTemp).
/// </summary>
public class BaseTip : MonoBehaviour
{
    /// <summary>
    /// Closes the tips under parent, or under the shared sub panel when parent is null.
    /// </summary>
    public static void Hide(GameObject parent = null)
    {
        if (parent == null)
            parent = Unit.goTemp;
        if (parent == null)
            return;
        foreach (BaseTip tip in parent.GetComponentsInChildren<BaseTip>())
            Destroy(tip.gameObject);
    }
}
