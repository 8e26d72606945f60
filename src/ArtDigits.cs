/*
 * Shows an integer with the Number digits, then shifts the digits so the row starts at, or centres
 * on, its position.
 */
using UnityEngine;

/// <summary>A Number for whole values, aligned on its position.</summary>
public class ArtDigits : Number
{
    public enum EAlign
    {
        Left,
        Middle,
    }

    public enum EEffect
    {
        None,
    }

    public void SetValue(int value, EAlign align)
    {
        SetValueEffect(value, align, EEffect.None);
    }

    public void SetValueEffect(int value, EAlign align, EEffect effect)
    {
        string s = value.ToString();
        SetValue(s);
        // For example, 345 with width 20 gives span 40 and, for Middle, a shift of -20. A minus
        // sign counts as one digit.
        float span = width * (s.Length - 1);
        float shift = align == EAlign.Left ? 0 : -span / 2;
        for (int i = 0; i < s.Length; i++)
            mDigits[i].cachedTransform.localPosition += new Vector3(shift, 0, 0);
    }
}
