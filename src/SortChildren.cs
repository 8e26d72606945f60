using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays items out in cells, perLine to a row, from the left or from the right edge.
/// </summary>
public class SortChildren : MonoBehaviour
{
    public enum Side
    {
        Left,
        Right
    }

    public float cellWidth = 85f;
    public float cellHeight = 85f;
    public int maxLine = 1;
    public int perLine = 4;
    public Side side = Side.Left;
    public bool hideOver = false;

    /// <summary>
    /// With hideOver, the items past maxLine rows are hidden.
    /// </summary>
    public static void Sort(List<Transform> items, float cellWidth, float cellHeight, int maxLine, int perLine, Side side, bool hideOver)
    {
        for (int i = 0; i < items.Count; i++)
        {
            int col = i % perLine;
            int row = i / perLine;
            float x = side == Side.Left ? col * cellWidth : -col * cellWidth;
            items[i].localPosition = new Vector3(x, -row * cellHeight, items[i].localPosition.z);
            if (hideOver)
                items[i].gameObject.SetActive(row < maxLine);
        }
    }

    /// <summary>
    /// Sorts the active children after delay seconds, when the ones just removed are gone.
    /// </summary>
    public void Resort(float delay)
    {
        StartCoroutine(DoResort(delay));
    }

    IEnumerator DoResort(float delay)
    {
        yield return new WaitForSeconds(delay);
        List<Transform> items = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf)
                items.Add(t);
        }
        Sort(items, cellWidth, cellHeight, maxLine, perLine, side, hideOver);
    }
}
