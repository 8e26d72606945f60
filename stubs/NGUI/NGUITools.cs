// Replacement for NGUI 2.x's NGUITools: no rendering, the UI library's own work only.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        return Attach(parent, new GameObject());
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Attach(parent, Object.Instantiate(prefab) as GameObject);
    }

    // A new child named after T without its "UI" prefix, carrying a new T.
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        string s = typeof(T).Name;
        go.name = s.StartsWith("UI") ? s.Substring(2) : s;
        return go.AddComponent<T>();
    }

    static GameObject Attach(GameObject parent, GameObject go)
    {
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISprite sprite = AddChild<UISprite>(go);
        sprite.cachedTransform.localScale = new Vector3(100f, 100f, 1f);
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    // Adds a box collider (or reuses the one there) fitted to the widgets under go.
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
