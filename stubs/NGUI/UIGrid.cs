// Replacement for NGUI 2.x's UIGrid: lays its children out in cells, left to right, then down.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted = false;
    public bool hideInactive = true;

    void Start()
    {
        Reposition();
    }

    /// <summary>
    /// Only the horizontal arrangement is laid out here, and only on call or at Start; NGUI's
    /// UIGrid also offers a vertical arrangement and a repositionNow flag.
    /// </summary>
    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (t && (!hideInactive || t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}
