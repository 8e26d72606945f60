// Replacement for NGUI 2.x's UITweener: the base of the tweens; moves a value over the frames and calls onFinished once.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut }

    public delegate void OnFinished(UITweener tween);

    public Method method = Method.Linear;
    public float duration = 1f;
    public OnFinished onFinished;
    float mFactor;

    void Update()
    {
        mFactor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (mFactor < 1f)
        {
            Sample(mFactor, false);
            return;
        }
        mFactor = 1f;
        Sample(1f, true);
        if (onFinished != null) onFinished(this);
        // A callback that restarted this tween (Reset or Begin) keeps it running.
        if (mFactor == 1f) enabled = false;
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = factor;
        if (method == Method.EaseIn) val = 1f - (float)Math.Sin(0.5 * Math.PI * (1f - factor));
        else if (method == Method.EaseOut) val = (float)Math.Sin(0.5 * Math.PI * factor);
        OnUpdate(val, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Reset()
    {
        mFactor = 0f;
        Sample(0f, false);
    }

    // Reuses the tween already on go (or adds one), restarted with no onFinished.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }
}
