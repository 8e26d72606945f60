using System;
using UnityEngine;

/// <summary>
/// Helpers shared by the screens: click wiring, effects, children, text and time formats.
/// </summary>
public static class GlobalMethod
{
    /// <summary>
    /// A click (or the given trigger) on go sends func to target with go. No go, nothing to do.
    /// </summary>
    public static void RegistObjectMessage(GameObject go, GameObject target, string func, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick, bool includeChildren = false)
    {
        if (go == null)
            return;
        UIButtonMessage msg = go.GetComponent<UIButtonMessage>();
        if (msg == null)
            msg = go.AddComponent<UIButtonMessage>();
        msg.target = target;
        msg.functionName = func;
        msg.trigger = trigger;
        msg.includeChildren = includeChildren;
    }

    public static void CreateEffectAnimation(GameObject parent, string prefab, string framePrefix, bool loop, float speed = 1f, string name = "_EffectAnimation")
    {
        CreateEffectAnimation(parent, prefab, framePrefix, Vector3.zero, 0, loop, speed, name);
    }

    /// <summary>
    /// Adds the effect as a child named name (replacing one of that name) that plays the sprites
    /// framePrefix + N; one that does not loop stops on its last frame.
    /// </summary>
    public static void CreateEffectAnimation(GameObject parent, string prefab, string framePrefix, Vector3 pos, int depth, bool loop, float speed, string name)
    {
        Transform old = parent.transform.Find(name);
        if (old != null)
        {
            old.parent = null;
            GameObject.Destroy(old.gameObject);
        }
        AssetBundleLoader.AddChild(parent, prefab, null, delegate(GameObject go)
        {
            go.name = name;
            go.transform.localPosition = pos;
            UISprite sp = go.GetComponentInChildren<UISprite>();
            sp.depth += depth;
            UISpriteAnimationEx ani = sp.GetComponent<UISpriteAnimationEx>();
            if (ani == null)
                ani = sp.gameObject.AddComponent<UISpriteAnimationEx>();
            ani.namePrefix = framePrefix;
            ani.m_bIsLoop = loop;
            ani.mFPS = (int)(ani.mFPS * speed);
        });
    }

    /// <summary>
    /// Removes the effects that CreateEffectAnimation added under parent.
    /// </summary>
    public static void DeleteEffectAnimation(GameObject parent)
    {
        Transform t = parent.transform;
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            if (child.GetComponentInChildren<UISpriteAnimationEx>() != null)
            {
                child.parent = null;
                GameObject.Destroy(child.gameObject);
            }
        }
    }

    public static void DestroyChildren(Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            child.parent = null;
            GameObject.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// An amount for display: from 100000 up it is counted in 万.
    /// </summary>
    public static string FormatValue(long value)
    {
        if (Math.Abs(value) < 100000)
            return value.ToString();
        return (value / 10000) + UILabelEx.Get("万");
    }

    public static string SetStringColor(string text, string color)
    {
        return "[" + color + "]" + text + "[-]";
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC, the server's clock.
    /// </summary>
    public static long CalcTotalSeconds(DateTime time)
    {
        return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    /// <summary>
    /// The time left until endTime (server seconds) as hh:mm:ss.
    /// </summary>
    public static string GetLeftTime(long endTime)
    {
        return TimeToString(endTime - CalcTotalSeconds(DateTime.Now));
    }

    public static string TimeToString(long seconds)
    {
        if (seconds < 0)
            seconds = 0;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }

    public static void SetImageButtonSkin(UIImageButton button, string normal, string hover, string pressed)
    {
        button.normalSprite = normal;
        button.hoverSprite = hover;
        button.pressedSprite = pressed;
        if (button.target != null)
            button.target.spriteName = normal;
    }

    /// <summary>
    /// Tints every widget under go.
    /// </summary>
    public static void SetGameObjectColor(GameObject go, Color color)
    {
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
            w.color = color;
    }
}
