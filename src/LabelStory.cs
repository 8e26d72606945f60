using UnityEngine;

/// <summary>
/// A label that types its text out one character at a time.
/// </summary>
public class LabelStory : MonoBehaviour
{
    UILabel mLabel;
    string mText = string.Empty;
    float mSecondsPerChar;
    float mTime;
    int mShown;

    UILabel Label
    {
        get
        {
            if (mLabel == null)
                mLabel = GetComponent<UILabel>();
            return mLabel;
        }
    }

    /// <summary>
    /// Starts typing text anew, one character every secondsPerChar.
    /// </summary>
    public void SetText(string text, float secondsPerChar)
    {
        mText = text ?? string.Empty;
        mSecondsPerChar = secondsPerChar;
        mTime = 0;
        mShown = 0;
        Label.text = string.Empty;
    }

    public bool IsEnd()
    {
        return mShown >= mText.Length;
    }

    /// <summary>
    /// Shows the whole text at once.
    /// </summary>
    public void DisplayText()
    {
        mShown = mText.Length;
        Label.text = mText;
    }

    void Update()
    {
        if (IsEnd())
            return;
        mTime += Time.deltaTime;
        mShown = mSecondsPerChar > 0 ? System.Math.Min(mText.Length, (int)(mTime / mSecondsPerChar)) : mText.Length;
        Label.text = mText.Substring(0, mShown);
    }
}
