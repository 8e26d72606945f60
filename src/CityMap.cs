using UnityEngine;

/// <summary>
/// The town's tile grid in "City/CityEvent" space: COLUMN x ROW tiles numbered row by row from the
/// bottom left, each free or claimed by a unit standing on it or heading to it.
/// </summary>
public static class CityMap
{
    public const int COLUMN = 12;
    public const int ROW = 8;
    const float BOX_WIDTH = 80f;
    const float BOX_HEIGHT = 60f;
    static Vector3 m_origin = new Vector3(-440f, -210f, 0f);

    static bool[] m_boxUsed = new bool[COLUMN * ROW];

    public static Vector3 GetPositon(int iMapID)
    {
        return new Vector3(m_origin.x + iMapID % COLUMN * BOX_WIDTH, m_origin.y + iMapID / COLUMN * BOX_HEIGHT, 0f);
    }

    /// <summary>
    /// Depth follows height: what stands lower on the map is drawn in front.
    /// </summary>
    public static Vector3 AdjustZ(Vector3 pos)
    {
        pos.z = pos.y * 0.1f;
        return pos;
    }

    /// <summary>
    /// A random free tile, or -1 when every tile is claimed.
    /// </summary>
    public static int RandEmptyBoxID()
    {
        int iFree = 0;
        foreach (bool b in m_boxUsed)
        {
            if (!b)
                iFree++;
        }
        if (iFree == 0)
            return -1;
        int iPick = Random.Range(0, iFree);
        for (int i = 0; i < m_boxUsed.Length; i++)
        {
            if (!m_boxUsed[i] && iPick-- == 0)
                return i;
        }
        return -1;
    }

    public static void SetBoxUsed(int iMapID, bool bUsed)
    {
        if (iMapID >= 0 && iMapID < m_boxUsed.Length)
            m_boxUsed[iMapID] = bUsed;
    }
}
