/*
 * Keeps a pool of sprites that only grows. SetValue reuses or adds one sprite per character,
 * places them width apart starting at x 0, and hides the rest.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>Draws a text of digits as a row of sprites, one a character (prefix + character).</summary>
public class Number : MonoBehaviour
{
    public UIAtlas atlas;
    public string prefix = "num_";
    public float width = 20f;

    protected List<UISprite> mDigits = new List<UISprite>();

    public void SetValue(string value)
    {
        for (int i = 0; i < value.Length; i++)
        {
            if (i == mDigits.Count)
                mDigits.Add(NGUITools.AddSprite(gameObject, atlas, string.Empty));
            // "120" gives num_1, num_2 and num_0 at x 0, 20 and 40.
            mDigits[i].spriteName = prefix + value[i];
            mDigits[i].cachedTransform.localPosition = new Vector3(i * width, 0, 0);
            mDigits[i].gameObject.SetActive(true);
        }
        for (int i = value.Length; i < mDigits.Count; i++)
            mDigits[i].gameObject.SetActive(false);
    }
}
