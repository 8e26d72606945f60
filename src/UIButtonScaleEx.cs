/*
 * NGUI calls OnPress with true on press and false on release. Each call tweens tweenTarget to its
 * first-seen scale times pressed or hover, component by component, and then sends funcStart or
 * funcEnd to funcGo when both are set.
 */
using UnityEngine;

/// <summary>
/// Scales the target while pressed, and tells funcGo: funcStart on press, funcEnd on release.
/// </summary>
public class UIButtonScaleEx : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = Vector3.one;
    public Vector3 pressed = new Vector3(1.1f, 1.1f, 1f);
    public float duration = 0.2f;
    public GameObject funcGo;
    public string funcStart;
    public string funcEnd;

    Vector3 mScale;
    bool mStarted = false;

    void OnPress(bool isPressed)
    {
        if (!enabled)
            return;
        if (tweenTarget == null)
            tweenTarget = transform;
        // The base scale is captured once, on the first press, so the scale doesn't compound over
        // repeated presses: a base of 2 with pressed 1.1 tweens to 2.2, and release returns to 2.
        if (!mStarted)
        {
            mStarted = true;
            mScale = tweenTarget.localScale;
        }
        Vector3 to = isPressed ? pressed : hover;
        TweenScale.Begin(tweenTarget.gameObject, duration, new Vector3(mScale.x * to.x, mScale.y * to.y, mScale.z * to.z));
        string func = isPressed ? funcStart : funcEnd;
        if (funcGo != null && !string.IsNullOrEmpty(func))
            funcGo.SendMessage(func, SendMessageOptions.DontRequireReceiver);
    }
}
