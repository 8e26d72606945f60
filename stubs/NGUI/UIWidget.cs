// Replacement for NGUI 2.x's UIWidget: the base of labels and sprites; keeps colour and alpha, its size is its localScale.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth = 0;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public Transform cachedTransform { get { return transform; } }

    // The widget's size before its localScale: 1 x 1 for sprites, printed size for labels.
    public virtual Vector2 relativeSize { get { return new Vector2(1f, 1f); } }
}
