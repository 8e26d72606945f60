// Replacement for NGUI 2.x's UIDraggablePanel: a clipped panel whose contents scroll.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    // Scrolls back to the start: the contents' top-left corner to the clip's top-left corner.
    public void ResetPosition()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null || panel.clipRange.z == 0f || panel.clipRange.w == 0f) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
        if (b.size.x == 0f && b.size.y == 0f) return;
        Vector4 cr = panel.clipRange;
        float dx = cr.x - cr.z * 0.5f - b.min.x;
        float dy = cr.y + cr.w * 0.5f - b.max.y;
        transform.localPosition += new Vector3(dx, dy, 0f);
        cr.x -= dx;
        cr.y -= dy;
        panel.clipRange = cr;
    }
}
