using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A text list: each Add appends a paragraph to its label.
/// </summary>
public class UITextListEx : MonoBehaviour
{
    public UILabel textLabel;
    public int maxEntries = 50;

    List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text);
        if (mParagraphs.Count > maxEntries)
            mParagraphs.RemoveAt(0);
        textLabel.text = string.Join("\n", mParagraphs.ToArray());
    }
}
