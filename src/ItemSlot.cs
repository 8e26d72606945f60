using UnityEngine;

/// <summary>
/// A slot showing one item. Made from the ItemSlot prefab (Create) or from a pooled prefab
/// (CreatePooled; DestroyPooled hides it for the next CreatePooled of that prefab).
/// </summary>
public class ItemSlot : MSlot
{
    public const string PATH = "DynamicPrefabs/UIUnit/ItemSlot";

    GameObject mPrefab;

    public new Item Obj { get { return base.Obj as Item; } }

    public override string strObj { get { return "DynamicPrefabs/UIUnit/Item"; } }

    public static void Create(GameObject parent, int index, int id, int count, MSlot.DelegateCreated cb = null)
    {
        Create<ItemSlot>(parent, new CMD_G_ItemData { iIndex = index, iID = id, iCount = count }, PATH, cb);
    }

    /// <summary>Makes a slot of type T from the prefab at path, gives it the item, then calls cb.</summary>
    public static void Create<T>(GameObject parent, CMD_G_ItemData data, string path, MSlot.DelegateCreated cb) where T : ItemSlot
    {
        GameObject go = AssetBundleLoader.AddChild(path, parent);
        T slot = go.GetComponent<T>();
        if (slot == null)
            slot = go.AddComponent<T>();
        slot.AddObj(data, null);
        if (cb != null)
            cb(slot);
    }

    public static ItemSlot CreatePooled<T>(GameObject parent, GameObject prefab, CMD_G_ItemData data) where T : ItemSlot
    {
        ItemSlot slot = UnitPool<ItemSlot>.Take(parent, prefab);
        if (!slot)
        {
            slot = NGUITools.AddChild(parent, prefab).GetComponent<T>();
            slot.mPrefab = prefab;
        }
        slot.AddObj(data, null);
        return slot;
    }

    public void DestroyPooled()
    {
        UnitPool<ItemSlot>.Put(this, mPrefab);
    }
}
