// Replacement for NGUI 2.x's UIPanel: a group of widgets with its clip rectangle (centre x, y, width, height).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;

    public Transform cachedTransform { get { return transform; } }
}
