using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A reward icon: a resource (G_Resource) or an item (CMD_G_ItemData) with its count. Entries are
/// pooled by prefab: DestroyPooled hides one for the next CreatePooled of that prefab.
/// </summary>
public class IconEntry : Unit
{
    static Dictionary<GameObject, Stack<IconEntry>> s_pool = new Dictionary<GameObject, Stack<IconEntry>>();

    public UISprite spIcon;
    public UILabel lbCount;

    GameObject mPrefab;

    public static IconEntry CreatePooled(GameObject parent, GameObject prefab, ValueType data)
    {
        IconEntry entry = null;
        Stack<IconEntry> pool;
        if (s_pool.TryGetValue(prefab, out pool))
        {
            while (pool.Count > 0 && !entry)
                entry = pool.Pop();
        }
        if (entry)
        {
            entry.cachedTransform.parent = parent.transform;
            entry.cachedTransform.localScale = Vector3.one;
            entry.gameObject.SetActive(true);
        }
        else
        {
            entry = NGUITools.AddChild(parent, prefab).GetComponent<IconEntry>();
            entry.mPrefab = prefab;
        }
        entry.Init(data);
        return entry;
    }

    public void DestroyPooled()
    {
        gameObject.SetActive(false);
        Stack<IconEntry> pool;
        if (!s_pool.TryGetValue(mPrefab, out pool))
            s_pool[mPrefab] = pool = new Stack<IconEntry>();
        pool.Push(this);
    }

    void Init(ValueType data)
    {
        if (data is G_Resource)
        {
            G_Resource res = (G_Resource)data;
            spIcon.spriteName = "res_" + res.iID;
            lbCount.text = res.iCount.ToString();
        }
        else
        {
            CMD_G_ItemData item = (CMD_G_ItemData)data;
            spIcon.spriteName = "it_" + Item.GetBase(item.iID).iIcon;
            lbCount.text = item.iCount.ToString();
        }
    }
}
