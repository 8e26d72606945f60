using System;
using UnityEngine;

/// <summary>
/// A reward icon: a resource (G_Resource) or an item (CMD_G_ItemData) with its count. Entries are
/// pooled by prefab: DestroyPooled hides one for the next CreatePooled of that prefab.
/// </summary>
public class IconEntry : Unit
{
    public UISprite spIcon;
    public UILabel lbCount;

    GameObject mPrefab;

    public static IconEntry CreatePooled(GameObject parent, GameObject prefab, ValueType data)
    {
        IconEntry entry = UnitPool<IconEntry>.Take(parent, prefab);
        if (!entry)
        {
            entry = NGUITools.AddChild(parent, prefab).GetComponent<IconEntry>();
            entry.mPrefab = prefab;
        }
        entry.Init(data);
        return entry;
    }

    public void DestroyPooled()
    {
        UnitPool<IconEntry>.Put(this, mPrefab);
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
