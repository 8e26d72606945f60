using System;

/// <summary>
/// The player's data, one slot per data type. A slot holds one boxed struct, or a map of structs
/// keyed by id (filled through this[type, key]). MyData is the logged-in player (null before
/// login); GlobalData holds the server-wide tables.
/// </summary>
public class PlayerData
{
    /// <summary>Slot numbers of GlobalData's dynamic tables.</summary>
    public static class DYN_VALUE
    {
        public const int VT_REWARD = 105;
    }

    public static PlayerData MyData;
    public static PlayerData GlobalData = new PlayerData();

    protected XMap<int, object> m_slots = new XMap<int, object>();

    /// <summary>The raw slot: a boxed struct or a whole map. Setting null empties the slot.</summary>
    public object this[int type]
    {
        get { return m_slots[type]; }
        set
        {
            if (value == null)
                m_slots.Remove(type);
            else
                m_slots[type] = value;
        }
    }

    /// <summary>One entry of a map slot; the map is made on the first set. Setting null removes the entry.</summary>
    public object this[int type, long key]
    {
        get
        {
            XMap<long, ValueType> dict = Map(type);
            return dict == null ? null : dict[key];
        }
        set
        {
            XMap<long, ValueType> dict = Map(type);
            if (value == null)
            {
                if (dict != null)
                    dict.Remove(key);
                return;
            }
            if (dict == null)
                m_slots[type] = dict = new XMap<long, ValueType>();
            dict[key] = (ValueType)value;
        }
    }

    XMap<long, ValueType> Map(int type)
    {
        return m_slots[type] as XMap<long, ValueType>;
    }

    /// <summary>The map of a slot, or an empty map (not stored) when the slot holds none.</summary>
    public XMap<long, ValueType> GetDict(int type)
    {
        XMap<long, ValueType> dict = Map(type);
        return dict == null ? new XMap<long, ValueType>() : dict;
    }

    /// <summary>The master record.</summary>
    public T GetData<T>() where T : struct
    {
        return GetData<T>((int)PQT_Data.Master);
    }

    public T GetData<T>(int type) where T : struct
    {
        object o = m_slots[type];
        return o is T ? (T)o : default(T);
    }

    public T GetData<T>(int type, long key) where T : struct
    {
        object o = this[type, key];
        return o is T ? (T)o : default(T);
    }

    public bool hasData(int type)
    {
        XMap<long, ValueType> dict = Map(type);
        return dict != null ? dict.Count > 0 : m_slots[type] != null;
    }

    public bool hasData(int type, long key)
    {
        XMap<long, ValueType> dict = Map(type);
        return dict != null && dict.ContainsKey(key);
    }

    public uint UserID
    {
        get { return GetData<CMD_G_MasterData>().dwUserID; }
    }
}
