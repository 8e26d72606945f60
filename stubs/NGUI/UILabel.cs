// Replacement for NGUI 2.x's UILabel: keeps its text verbatim (colour tags included) and measures it in lines.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public UIFont font;
    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    // Characters of the longest line by the number of lines, colour tags left out; the localScale is the font size.
    public override Vector2 relativeSize
    {
        get
        {
            if (mText.Length == 0) return new Vector2(1f, 1f);
            string[] lines = Regex.Replace(mText, @"\[([0-9a-fA-F]{6}|-)\]", "").Replace("\\n", "\n").Split('\n');
            int width = 0;
            foreach (string line in lines) width = Math.Max(width, line.Length);
            return new Vector2(width, lines.Length);
        }
    }
}
