using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hidden list entries kept by the prefab they were made from, for the next entry of that prefab.
/// </summary>
public static class UnitPool<T> where T : Unit
{
    static Dictionary<GameObject, Stack<T>> s_pool = new Dictionary<GameObject, Stack<T>>();

    /// <summary>A kept entry of prefab, moved under parent and shown again; null when none is kept.</summary>
    public static T Take(GameObject parent, GameObject prefab)
    {
        T entry = null;
        Stack<T> pool;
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
        return entry;
    }

    public static void Put(T entry, GameObject prefab)
    {
        entry.gameObject.SetActive(false);
        Stack<T> pool;
        if (!s_pool.TryGetValue(prefab, out pool))
            s_pool[prefab] = pool = new Stack<T>();
        pool.Push(entry);
    }
}
