/*
 * Each Update finds the UISprite on first use and rebuilds the frame list whenever namePrefix
 * differs from the prefix it was last built for. It then advances frames by the elapsed time. A
 * rebuild collects the atlas sprites starting with the prefix, sorts them with
 * StringLogicalComparer, shows the first and restarts at index 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the atlas sprites whose names start with namePrefix, in natural order, mFPS a second.
/// Without m_bIsLoop it stops on the last frame.
/// </summary>
public class UISpriteAnimationEx : MonoBehaviour
{
    public int mFPS = 30;
    public bool m_bIsLoop = true;
    public string namePrefix = string.Empty;

    UISprite mSprite;
    string mPrefix;
    float mDelta = 0f;
    int mIndex = 0;
    List<string> mSpriteNames = new List<string>();

    void Update()
    {
        if (mSprite == null)
            mSprite = GetComponent<UISprite>();
        if (mSprite == null)
            return;
        // mPrefix starts null, so the first Update always builds the list.
        if (mPrefix != namePrefix)
            RebuildSpriteList();
        // With fewer than two frames there is nothing to animate, and a rate of 0 or less would
        // make the step below divide by zero.
        if (mSpriteNames.Count < 2 || mFPS <= 0)
            return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        // A long frame can advance several sprites at once: at mFPS 30 the step is 1/30 s, so 0.1
        // s moves three frames, and the remainder stays in mDelta.
        while (mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                if (!m_bIsLoop)
                {
                    // A non-looping run holds the last frame and disables itself. If it is enabled
                    // again, the next step passes the end once more and stops at once.
                    mIndex = mSpriteNames.Count - 1;
                    enabled = false;
                    break;
                }
                mIndex = 0;
            }
            mSprite.spriteName = mSpriteNames[mIndex];
        }
    }

    void RebuildSpriteList()
    {
        mPrefix = namePrefix;
        mIndex = 0;
        mSpriteNames.Clear();
        if (mSprite.atlas == null)
            return;
        foreach (UIAtlas.Sprite sp in mSprite.atlas.spriteList)
        {
            if (sp.name.StartsWith(namePrefix))
                mSpriteNames.Add(sp.name);
        }
        mSpriteNames.Sort(new StringLogicalComparer());
        if (mSpriteNames.Count > 0)
            mSprite.spriteName = mSpriteNames[0];
    }
}
