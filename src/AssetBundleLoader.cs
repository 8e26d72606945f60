using UnityEngine;

/// <summary>
/// Loads prefabs, atlases and sounds by path and adds prefab copies under a parent. A load calls
/// back before it returns: the copy is made, gets "Ready" with the param, then onFinish runs.
/// </summary>
public class AssetBundleLoader : MonoBehaviour
{
    public delegate void DelegateAdded(GameObject go);
    public delegate void DelegateAtlas(UIAtlas atlas, UISprite sp);
    public delegate void DelegateFinish(WndBase wnd);

    static AssetBundleLoader m_singleton;

    /// <summary>
    /// The loader of the asset bundles, when the game runs from them; null otherwise.
    /// </summary>
    public static AssetBundleLoader Singleton
    {
        get { return m_singleton; }
    }

    void Awake()
    {
        m_singleton = this;
    }

    public static GameObject GetPrefab(string path)
    {
        return Resources.Load(path, typeof(GameObject)) as GameObject;
    }

    public static void LoadPrefab(string path, DelegateAdded onLoaded)
    {
        GameObject prefab = GetPrefab(path);
        if (onLoaded != null)
            onLoaded(prefab);
    }

    public static GameObject AddChild(string fullPath, GameObject parent)
    {
        GameObject prefab = GetPrefab(fullPath);
        if (prefab == null)
            return null;
        return NGUITools.AddChild(parent, prefab);
    }

    public static void AddChild(GameObject parent, string fullPath, object param, DelegateAdded onFinish)
    {
        GameObject go = AddChild(fullPath, parent);
        if (go == null)
            return;
        if (param != null)
            go.SendMessage("Ready", param);
        if (onFinish != null)
            onFinish(go);
    }

    public static T[] AddChildren<T>(GameObject parent, string path, int count) where T : Component
    {
        T[] list = new T[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = AddChild(path, parent).GetComponent<T>();
        }
        return list;
    }

    public static void LoadAtlas(string path, UISprite sp, DelegateAtlas onLoaded)
    {
        UIAtlas atlas = Resources.Load(path, typeof(UIAtlas)) as UIAtlas;
        if (sp != null)
            sp.atlas = atlas;
        if (onLoaded != null)
            onLoaded(atlas, sp);
    }

    public static AudioClip LoadAudio(string name)
    {
        return Resources.Load(name, typeof(AudioClip)) as AudioClip;
    }
}
