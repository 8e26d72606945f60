using System.Collections.Generic;

/// <summary>
/// A Dictionary that keeps its entries in the order they came, whose indexer get gives default(V)
/// for a missing key instead of throwing, so callers can read (and ++) entries that have not been
/// set yet. Add still throws on a duplicate.
/// </summary>
public class XMap<K, V> : OrderedDictionary<K, V>
{
    public new V this[K key]
    {
        get
        {
            V v;
            return TryGetValue(key, out v) ? v : default(V);
        }
        set { base[key] = value; }
    }
}
