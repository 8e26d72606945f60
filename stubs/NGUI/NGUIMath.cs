// Replacement for NGUI 2.x's NGUIMath: widget bounds and colour helpers.
using UnityEngine;

public static class NGUIMath
{
    // 0xRRGGBBAA to a colour.
    public static Color HexToColor(uint val)
    {
        return new Color(((val >> 24) & 0xFF) / 255f, ((val >> 16) & 0xFF) / 255f, ((val >> 8) & 0xFF) / 255f, (val & 0xFF) / 255f);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    // The bounds of the active widgets under child, in root's local space. A widget spans its
    // relativeSize around its position, scaled by its transform.
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        bool first = true;
        foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>())
        {
            Vector2 size = w.relativeSize;
            for (int i = 0; i < 4; ++i)
            {
                Vector3 corner = new Vector3((i % 2 - 0.5f) * size.x, (i / 2 - 0.5f) * size.y, 0f);
                Vector3 p = root.InverseTransformPoint(w.cachedTransform.TransformPoint(corner));
                if (first) { b = new Bounds(p, Vector3.zero); first = false; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}
