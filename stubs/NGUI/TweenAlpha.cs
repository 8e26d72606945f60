// Replacement for NGUI 2.x's TweenAlpha: fades the alpha of the widget on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    UIWidget mWidget;

    UIWidget widget
    {
        get
        {
            if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>();
            return mWidget;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (widget != null) widget.alpha = from + (to - from) * factor;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.widget != null ? comp.widget.alpha : 1f;
        comp.to = alpha;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}
