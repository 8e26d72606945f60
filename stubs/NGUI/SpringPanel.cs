// Replacement for NGUI 2.x's SpringPanel: springs an object's localPosition to a target over the frames.
using System;
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        float dt = Math.Min(Time.deltaTime, 1f);
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)Math.Pow(1f - 0.001f * strength, dt * 1000f));
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
        }
        t.localPosition = after;
        // A panel's clip stays where it was on screen while the panel moves.
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= after.x - before.x;
            cr.y -= after.y - before.y;
            panel.clipRange = cr;
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
