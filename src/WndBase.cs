using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Windows that open beside the main window (MasterWnd), under the parent they are given.
/// </summary>
public class WndBase : BaseWnd
{
    /// <summary>
    /// The window opened last.
    /// </summary>
    public static WndBase wnd;

    static List<WndBase> listWnd = new List<WndBase>();

    public static void Create(string strPrefab, GameObject parent, AssetBundleLoader.DelegateAdded onFinish)
    {
        AssetBundleLoader.AddChild(parent, "DynamicPrefabs/" + strPrefab, null, delegate(GameObject go)
        {
            go.name = strPrefab.Substring(strPrefab.LastIndexOf('/') + 1);
            wnd = go.GetComponent<WndBase>();
            listWnd.Add(wnd);
            wnd.OnOpen();
            if (onFinish != null)
                onFinish(go);
        });
    }

    /// <summary>
    /// The latest open window of type T, or null.
    /// </summary>
    public static T GetInstance<T>() where T : WndBase
    {
        for (int i = listWnd.Count - 1; i >= 0; i--)
        {
            T t = listWnd[i] as T;
            if (t != null)
                return t;
        }
        return null;
    }

    public virtual void UpdateDisplay(object obj = null)
    {
    }

    protected virtual void OnDestroy()
    {
        listWnd.Remove(this);
        if (wnd == this)
            wnd = null;
    }
}
